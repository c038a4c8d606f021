namespace ModsStudio2Library.Models.ScsMod;

/// <summary>
/// All covers both games.
/// </summary>
public enum ScsGame
{
    All,
    ETS2,
    ATS,
}
