/*
 * Maps one pledge resource read from JSON; id, type and relationships each stay null when the JSON
 * lacks them.
 */
using System;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

public class Pledge
{
    [JsonPropertyName("id")]
    public String? Id { get; set; }

    [JsonPropertyName("type")]
    public String? Type { get; set; }

    [JsonPropertyName("relationships")]
    public PledgeRelationships? Relationships { get; set; }
}
