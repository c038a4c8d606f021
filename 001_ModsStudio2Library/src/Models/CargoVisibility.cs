using System.ComponentModel;

namespace ModsStudio2Library.Models;

/// <summary>
/// The Description attributes hold the text shown to users. UserOnly and Cargo are other names of
/// User, ScsOnly and Options of Default.
/// </summary>
public enum CargoVisibility
{
    [Description("All cargo")]
    All,
    [Description("User cargo")]
    User,
    [Description("Default game cargo")]
    Default,
    UserOnly = User,
    ScsOnly = Default,
    Cargo = User,
    Options = Default
}
