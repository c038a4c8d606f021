namespace ModsStudio2Library.Models.ScsMod;

/// <summary>
/// This says where XML definitions come from. All does not restrict the source.
/// </summary>
public enum XmlSource
{
    All,
    Installed,
    Downloaded,
    User
}
