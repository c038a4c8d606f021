using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

/// <summary>
/// Maps the campaign's relationships block; each entry is a list under "data", and any relationship
/// absent from the response stays null.
/// </summary>
[SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>")]
[SuppressMessage("Sonar Code Smell", "S125:Sections of code should not be commented out", Justification = "<Pending>")]
public class CampaignRelationships
{
    /// <summary>
    /// Gets or sets the creator associated with the campaign.
    /// </summary>
    [JsonPropertyName("creator")]
    public RelationshipData<IncludedUserData>? Creator { get; set; }

    /// <summary>
    /// Gets or sets the collection of rewards available in the campaign.
    /// </summary>
    [JsonPropertyName("rewards")]
    public RelationshipData<Reward>? Rewards { get; set; }

    [JsonPropertyName("goals")]
    public RelationshipData<Goal>? Goals { get; set; }

    [JsonPropertyName("pledges")]
    public RelationshipData<Pledge>? Pledges { get; set; }
    
    /// <summary>
    /// Gets or sets the collection of tiers associated with the campaign.
    /// </summary>
    [JsonPropertyName("tiers")]
    public RelationshipData<Tier>? Tiers { get; set; }
}
