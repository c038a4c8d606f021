/*
 * Contract for fetching campaign members and tiers, with an event that reports the member count
 * while loading.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ActivationLibrary.Integrations.Patreon.Models;

namespace ActivationLibrary.Integrations.Patreon;

public interface IPatreonService
{
    Task<List<Member>> GetCampaignMembers();
    Task<List<Tier>> GetCampaignTiers();

    event Action<Int32>? MembersCountChanged;
}
