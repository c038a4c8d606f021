using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

/// <summary>
/// A member's relationships, kept as raw JSON by name (e.g. "currently_entitled_tiers").
/// </summary>
public class Relationships
{
    [JsonExtensionData]
    public Dictionary<String, JsonElement>? OtherRelationships { get; set; }
}
