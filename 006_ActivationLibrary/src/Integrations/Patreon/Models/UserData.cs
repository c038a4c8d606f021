/*
 * JSON relationship wrapper. Its data object becomes an IncludedUserData and links holds
 * pagination links; PledgeRelationships uses it for patron and creator.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

[SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>")]
[SuppressMessage("Sonar Code Smell", "S125:Sections of code should not be commented out", Justification = "<Pending>")]
public class UserData
{
    [JsonPropertyName("data")]
    // ReSharper disable once InconsistentNaming
    public IncludedUserData? User { get; set; }

    [JsonPropertyName("links")]
    // ReSharper disable once InconsistentNaming
    public Links? Links { get; set; }
}
