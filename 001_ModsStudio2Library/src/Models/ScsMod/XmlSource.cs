namespace ModsStudio2Library.Models.ScsMod;

/// <summary>
/// This says where XML definitions come from. All (None) does not restrict the source; the other names are
/// aliases of the three sources.
/// </summary>
public enum XmlSource
{
    All,
    Installed,
    Downloaded,
    User,
    None = All,
    Vanilla = Installed,
    BaseGameUpdate = Installed,
    Downloads = Downloaded,
    GitHubDownload = Downloaded,
    UserVehicle = User
}
