/*
 * Models a campaign member as returned by the Patreon members endpoint, and decides when two
 * members are the same. Members compare equal by Id alone, so hash sets, dictionaries and LINQ set
 * operations treat two objects with one Id as a single member. GetMemberTierIds reads entitled
 * tier ids from the loosely typed relationship JSON rather than from a typed model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

[SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>")]
[SuppressMessage("Sonar Code Smell", "S125:Sections of code should not be commented out", Justification = "<Pending>")]
public class Member
{
    /// <summary>
    /// Known patron_status strings a member can carry.
    /// </summary>
    public const String STATUS_ACTIVE = "active_patron";
    public const String STATUS_DECLINED = "declined_patron";
    public const String STATUS_FORMER = "former_patron";

    [JsonPropertyName("attributes")]
    public MemberAttributes? Attributes { get; set; }

    [JsonPropertyName("id")]
    public String? Id { get; set; }

    [JsonPropertyName("type")]
    public String? Type { get; set; }

    [JsonPropertyName("relationships")]
    [SuppressMessage("Major Code Smell", "S6964:Use records instead of this class for immutable data.", Justification="False positive. Records cannot be used here, as they break JsonSerializer.")]
    public Relationships? Relationships { get; set; }
    
    /// <summary>
    /// Only Id is compared; two members whose Id is null count as equal, since null == null.
    /// </summary>
    public override Boolean Equals(Object? obj)
    {
        if (obj is not Member other) return false;
        return Id == other.Id;
    }
    
    /// <summary>
    /// Matches Equals: equal Ids give equal hashes, and a null Id hashes to -1.
    /// </summary>
    public override Int32 GetHashCode()
    {
        return Id?.GetHashCode() ?? -1;
    }

    /// <summary>
    /// Reads OtherRelationships["currently_entitled_tiers"].data and collects each element's id. It
    /// returns an empty array when the relationships, the key or data is missing. An element
    /// without id is skipped and a null id becomes an empty string, e.g. data [{id:"1"},{}] gives
    /// ["1"]. A data value that is not an array throws from EnumerateArray.
    /// </summary>
    public String[] GetMemberTierIds()
    {
        if (this.Relationships?.OtherRelationships == null)
            return Array.Empty<String>();

        if (this.Relationships.OtherRelationships.TryGetValue("currently_entitled_tiers", out var currentlyEntitledTiers))
        {
            if (currentlyEntitledTiers.TryGetProperty("data", out var dataElement))
            {
                var tierIds = new List<String>();
                foreach (var element in dataElement.EnumerateArray())
                {
                    if (element.TryGetProperty("id", out var t))
                    {
                        tierIds.Add(t.GetString() ?? String.Empty);
                    }   
                }
                return tierIds.ToArray();
            }   
        }
        
        return [];   
    }
}

public class MemberAttributes
{
    [JsonPropertyName("campaign_lifetime_support_cents")]
    public Int32? CampaignLifetimeSupportCents { get; set; }

    [JsonPropertyName("currently_entitled_amount_cents")]
    public Int32? CurrentlyEntitledAmountCents { get; set; }

    [JsonPropertyName("email")]
    public String? Email { get; set; }

    [JsonPropertyName("full_name")]
    public String? FullName { get; set; }

    [JsonPropertyName("is_free_trial")]
    public Boolean? IsFreeTrial { get; set; }

    [JsonPropertyName("is_gifted")]
    public Boolean? IsGifted { get; set; }

    [JsonPropertyName("last_charge_date")]
    public DateTime? LastChargeDate { get; set; }

    [JsonPropertyName("last_charge_status")]
    public String? LastChargeStatus { get; set; }

    [JsonPropertyName("patron_status")]
    public String? PatronStatus { get; set; }

    [JsonPropertyName("pledge_cadence")]
    public Int32? PledgeCadenceInMonths { get; set; }
}
