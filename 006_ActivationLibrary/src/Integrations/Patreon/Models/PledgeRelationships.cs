/*
 * JSON models for a pledge's relationships: patron and creator user wrappers, a reward wrapper and
 * an address, each mapped from its snake-case property name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

[SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>")]
[SuppressMessage("Sonar Code Smell", "S125:Sections of code should not be commented out", Justification = "<Pending>")]
public class PledgeRelationships
{
    [JsonPropertyName("patron")]
    public UserData? Patron { get; set; }

    [JsonPropertyName("reward")]
    public RewardData? Reward { get; set; }

    [JsonPropertyName("creator")]
    public UserData? Creator { get; set; }
    
    [JsonPropertyName("address")]
    public Address? Address { get; set; }
}

/// <summary>
/// Unwraps the relationship's data object into one Reward, where RelationshipData holds a list.
/// </summary>
public class RewardData
{
    [JsonPropertyName("data")]
    public Reward? Reward { get; set; }

    [JsonPropertyName("links")]
    public Links? Links { get; set; }
}
