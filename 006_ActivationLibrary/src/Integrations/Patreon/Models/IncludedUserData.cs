using System;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

/// <summary>
/// A linked user resource: its id and type.
/// </summary>
public class IncludedUserData
{
    [JsonPropertyName("id")]
    public String? Id { get; set; }

    [JsonPropertyName("type")]
    public String? Type { get; set; }
}
