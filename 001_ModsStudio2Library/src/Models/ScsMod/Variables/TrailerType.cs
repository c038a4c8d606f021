namespace ModsStudio2Library.Models.ScsMod.Variables;

/// <summary>
/// This says whether a trailer is a traffic trailer or a standalone one.
/// </summary>
public enum TrailerType
{
    Traffic,
    Standalone,
}
