/*
 * JSON wrapper whose data array becomes a list of Tier objects.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

public class TierData
{
    [JsonPropertyName("data")]
    public List<Tier>? Data { get; set; }
}
