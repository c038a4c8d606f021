/*
 * Maps a tier resource with its title and price in cents; attributes stay null when the JSON has
 * none.
 */
using System;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

public class Tier
{
    /// <summary>
    /// Starts empty, not null, when the JSON has no id.
    /// </summary>
    [JsonPropertyName("id")]
    public String Id { get; set; } = String.Empty;

    [JsonPropertyName("type")]
    public String? Type { get; set; }

    [JsonPropertyName("attributes")]
    public TierAttributes? Attributes { get; set; }
}

public class TierAttributes
{
    [JsonPropertyName("title")]
    public String? Title { get; set; }

    [JsonPropertyName("amount_cents")]
    public Int32? AmountCents { get; set; }
}
