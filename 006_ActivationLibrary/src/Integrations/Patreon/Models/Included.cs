using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

/// <summary>
/// One side-loaded resource of a JSON:API response; its attributes stay raw JSON until the caller
/// knows the type.
/// </summary>
public class Included
{
    [JsonPropertyName("id")]
    public String? Id { get; set; }

    [JsonPropertyName("type")]
    public String? Type { get; set; }

    [JsonPropertyName("attributes")]
    public JsonElement? Attributes { get; set; }
}
