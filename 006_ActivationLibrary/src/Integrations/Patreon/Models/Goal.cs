/*
 * Declares no members, so System.Text.Json fills none of a goal's fields when it reads the
 * campaign relationships.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ActivationLibrary.Integrations.Patreon.Models;

[SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "<Pending>")]
[SuppressMessage("Sonar Code Smell", "S125:Sections of code should not be commented out", Justification = "<Pending>")]
public class Goal
{
}
