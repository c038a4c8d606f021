/*
 * Maps one campaign resource read from JSON; id, type and relationships each stay null when the
 * JSON lacks them.
 */
using System;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

public class Campaign
{
    [JsonPropertyName("id")]
    public String? Id { get; set; }

    [JsonPropertyName("type")]
    public String? Type { get; set; }

    [JsonPropertyName("relationships")]
    public CampaignRelationships? Relationships { get; set; }
}
