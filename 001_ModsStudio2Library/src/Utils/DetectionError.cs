/*
 * Reasons game directory detection can fail; None means no error.
 */
namespace ModsStudio2Library.Utils;

public enum DetectionError
{
    None,
    RegistryValueNameDidNotExist,
    RegistrySubKeyDoesNotExist,
    SteamAppsDirectoryNotFound,
    DirectoryDoesNotExist
}
