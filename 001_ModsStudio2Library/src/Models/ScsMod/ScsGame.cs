namespace ModsStudio2Library.Models.ScsMod;

/// <summary>
/// All covers both games. Default and Ats are other names of All and ATS.
/// </summary>
public enum ScsGame
{
    All,
    ETS2,
    ATS,
    Default = All,
    Ats = ATS,
}
