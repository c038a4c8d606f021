/*
 * Holds a reward resource's id and type from JSON; either stays null when absent.
 */
using System;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

public class Reward
{
    [JsonPropertyName("id")]
    public String? Id { get; set; }

    [JsonPropertyName("type")]
    public String? Type { get; set; }
}
