using System.ComponentModel;

namespace ModsStudio2Library.Models;

/// <summary>
/// The Description attributes hold the text shown to users.
/// </summary>
public enum CargoVisibility
{
    [Description("All cargo")]
    All,
    [Description("User cargo")]
    User,
    [Description("Default game cargo")]
    Default
}
