/*
 * Locates Steam and the two SCS truck games on Windows, returning Result<string> values that carry
 * either a path or a DetectionError. Steam's folder comes from the SteamPath registry value. An
 * install directory comes from the game's uninstall registry entry, or else from its manifest in
 * Steam's steamapps folder or in a library listed in libraryfolders.vdf. A home directory comes
 * from a -homedir launch option in a user's localconfig.vdf, or else from the game-named folder
 * under Documents. Registry reads go through one helper that takes a 32- or 64-bit view.
 */
using System.Text.RegularExpressions;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Types;
using Microsoft.Win32;

namespace ModsStudio2Library.Utils;

public static class DirectoryUtils
{
    /// <summary>
    /// Returns true if the supplied directory paths are equal. Trailing directory separators are removed and the comparison is case-insensitive.
    /// </summary>
    /// <param name="path1"></param>
    /// <param name="path2"></param>
    /// <returns></returns>
    public static bool ArePathsSame(string path1, string path2)
    {
        // GetFullPath resolves relative parts and normalises separators first, so C:\Games\ and
        // c:/games both become C:\Games and compare equal.
        var aString = Path.GetFullPath(path1).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        var bString = Path.GetFullPath(path2).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        return aString.Equals(bString, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    ///     Gets the default home directory for American Truck Simulator.
    /// </summary>
    /// <returns></returns>
    public static Result<string> GetAtsHomeDirectory() => GetScsHomeDirectory(ScsProject.DefaultAts().SteamId, "American Truck Simulator");

    /// <summary>
    ///     Gets the default installation directory for American Truck Simulator.
    /// </summary>
    /// <returns></returns>
    public static Result<string> GetAtsInstallDirectory()
    {
        var gameSteamId = ScsProject.DefaultAts().SteamId;

        // The game's Steam uninstall entry under HKLM is read through the 64-bit view; if it
        // yields no value, the Steam library search is used.
        const string steamGameRegistryKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Steam App ";
        const string registryValueName = "InstallLocation";

        var steamPathFromRegistry = SearchRegistry64(RegistryHive.LocalMachine, steamGameRegistryKey + gameSteamId, registryValueName);

        return steamPathFromRegistry.HasValue ? steamPathFromRegistry : GetSteamGameInstallDirectory(gameSteamId);
    }

    /// <summary>
    ///     Gets the default home directory for Euro Truck Simulator 2
    /// </summary>
    /// <returns></returns>
    public static Result<string> GetEts2HomeDirectory() => GetScsHomeDirectory(ScsProject.DefaultEts2().SteamId, "Euro Truck Simulator 2");

    /// <summary>
    ///     Gets the default installation directory for Euro Truck Simulator 2
    /// </summary>
    /// <returns></returns>
    public static Result<string> GetEts2InstallDirectory()
    {
        var gameSteamId = ScsProject.DefaultEts2().SteamId;

        const string steamGameRegistryKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Steam App ";
        const string registryValueName = "InstallLocation";

        var steamPathFromRegistry = SearchRegistry64(RegistryHive.LocalMachine, steamGameRegistryKey + gameSteamId, registryValueName);

        return steamPathFromRegistry.HasValue ? steamPathFromRegistry : GetSteamGameInstallDirectory(gameSteamId);
    }

    /// <summary>
    ///     Gets the Steam installation directory for the given game's SteamId.
    /// </summary>
    /// <param name="steamGameId"></param>
    /// <returns></returns>
    public static Result<string> GetSteamGameInstallDirectory(string steamGameId)
    {
        var steamInstallationDirectory = GetSteamInstallationDirectory();
        // Without Steam's own folder there is nothing to search, so that error is returned
        // unchanged.
        if (steamInstallationDirectory.HasError) return steamInstallationDirectory;

        var steamGamesFolderPath = Path.Combine(steamInstallationDirectory.Value, "steamapps");
        if (!Directory.Exists(steamGamesFolderPath)) return Result<string>.Create(DetectionError.SteamAppsDirectoryNotFound);

        // The main search returns the manifest file path, while the secondary search returns a
        // directory; the main result is reduced to its directory so both reach the manifest
        // lookup below as a directory.
        var steamGameFilePath = SearchMainDrive(steamGamesFolderPath, steamGameId);
        if (steamGameFilePath != null) steamGameFilePath = Path.GetDirectoryName(steamGameFilePath);

        // Libraries on other drives are searched only when the main steamapps folder has no
        // matching manifest.
        steamGameFilePath ??= SearchSecondaryDrives(steamGamesFolderPath, steamGameId);

        if (steamGameFilePath is null) return Result<string>.Create(DetectionError.DirectoryDoesNotExist);

        var tempPath = File.ReadLines(Path.Combine(steamGameFilePath, "appmanifest_" + steamGameId + ".acf"));
        foreach (string line in tempPath)
        {
            if (line.Contains("installdir"))
            {
                // The installdir line loses its key, quotes and control characters, so
                // "installdir" "Euro Truck Simulator 2" becomes Euro Truck Simulator 2; the first
                // directory anywhere below the manifest folder whose path contains that name is
                // returned.
                var testPath = Directory.GetDirectories(steamGameFilePath, "*", SearchOption.AllDirectories)
                    .FirstOrDefault(directory => directory.Contains(Regex.Replace(line.Replace(@"installdir", "").Trim(), @"""|\t|\n|\r", "")));
                return Result<string>.Create(testPath);
            }
        }

        // Reached when the manifest has no installdir line.
        return Result<string>.Create(DetectionError.DirectoryDoesNotExist);
    }

    /// <summary>
    ///     Gets the default installation directory of Steam.
    /// </summary>
    /// <returns></returns>
    public static Result<string> GetSteamInstallationDirectory()
    {
        // For each hive, the 32-bit SteamPath key is tried first, and the Wow6432Node key in the
        // 64-bit view is tried through OrElse only when that read fails; Current User is listed
        // before Local Machine.
        return new[]
                   {
                       RegistryHive.CurrentUser, RegistryHive.LocalMachine
                   }.Select
                   (
                    hive => SearchRegistry32(hive, @"SOFTWARE\Valve\Steam", "SteamPath")
                           .OrElse(_ => SearchRegistry64(hive, @"SOFTWARE\Wow6432Node\Valve\Steam", "SteamPath"))
                   )
                   .FirstOrDefault()
               ?? Result<string>.Create(DetectionError.DirectoryDoesNotExist);
    }

    private static Result<string> GetScsHomeDirectory(string steamId, string defaultModFolderName)
    {
        var steamPath = GetSteamInstallationDirectory();
        if (steamPath.HasValue)
        {
            var steamUserDataPath = Path.Combine(steamPath.Value, "userdata");
            if (Directory.Exists(steamUserDataPath))
            {
                // Every localconfig.vdf under userdata is scanned, and the first -homedir option
                // found is returned.
                foreach (FileInfo file in new DirectoryInfo(steamUserDataPath).GetFiles("localconfig.vdf", SearchOption.AllDirectories))
                {
                    var validUserConfigFile = false;
                    var currentStack = new List<string>();
                    var enters = 0;

                    var fileLines = File.ReadAllLines(file.FullName);
                    foreach (var line in fileLines)
                    {
                        // A line containing the game's Steam id opens its block; the lines after
                        // it are collected and their braces counted.
                        if (line.Contains(steamId)) validUserConfigFile = true;
                        else
                        {
                            if (validUserConfigFile)
                            {
                                currentStack.Add(line);
                                switch (Regex.Replace(line.Trim(), " |\"|\\t|\\n|\\r", "").Trim())
                                {
                                    case "{":
                                        enters++;
                                        break;
                                    case "}":
                                        enters--;
                                        break;
                                }

                                // Depth 0 ends the block, either after its closing brace or at
                                // once when the line after the id line is not a brace; the
                                // collected lines are then searched.
                                if (enters == 0) validUserConfigFile = false;
                            }

                            if (!validUserConfigFile)
                            {
                                foreach (var stackLine in currentStack)
                                    if (stackLine.Contains("LaunchOptions"))
                                        if (stackLine.Contains("-homedir"))
                                        {
                                            // Removing LaunchOptions, -homedir, quotes and control
                                            // characters turns "LaunchOptions" "-homedir D:\Mods"
                                            // into D:\Mods.
                                            var directory = Regex.Replace(stackLine.Replace("LaunchOptions", "").Replace("-homedir", "").Trim(), "\"|\\t|\\n|\\r", "").Trim();

                                            // An empty value returns an error instead of falling
                                            // through to the Documents folder.
                                            return string.IsNullOrEmpty(directory) ? Result<string>.Create(DetectionError.DirectoryDoesNotExist) : Result<string>.Create(directory);
                                        }

                                // Cleared so lines from a closed block are not searched again with
                                // the next one.
                                currentStack.Clear();
                            }
                        }
                    }
                }
            }
        }

        // Fallback when Steam, its userdata folder or a -homedir option is not found: the
        // game-named folder under the user's Documents, if it exists.
        var defaultModFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), defaultModFolderName);
        return !Directory.Exists(defaultModFolder) ? Result<string>.Create(DetectionError.DirectoryDoesNotExist) : Result<string>.Create(defaultModFolder);
    }

    private static string SearchMainDrive(string steamGamesFolderPath, string steamGameId)
    {
        var di = new DirectoryInfo(steamGamesFolderPath);
        // Checks only the top level of steamapps, matches the id as a substring of the file name,
        // as in appmanifest_227300.acf for 227300, and returns the full file path.
        var mainEts2File = di.GetFiles("appmanifest*.acf").Where(file => file.Name.Contains(steamGameId)).Select(file => file.FullName);
        return mainEts2File.FirstOrDefault();
    }

    private static Result<string> SearchRegistry32(RegistryHive hive, string registryName, string registryValue)
    {
        return SearchRegistry(hive, RegistryView.Registry32, registryName, registryValue);
    }

    private static Result<string> SearchRegistry64(RegistryHive hive, string registryName, string registryValue)
    {
        return SearchRegistry(hive, RegistryView.Registry64, registryName, registryValue);
    }

    private static Result<string> SearchRegistry(RegistryHive hive, RegistryView view, string registryName, string registryValue)
    {
        // A missing subkey or missing value gives null, which becomes RegistrySubKeyDoesNotExist;
        // any other value is converted with ToString.
        var pathObject = RegistryKey.OpenBaseKey(hive, view).OpenSubKey(registryName)?.GetValue(registryValue);
        return pathObject switch
               {
                   null => Result<string>.Create(DetectionError.RegistrySubKeyDoesNotExist),
                   DetectionError error and DetectionError.RegistryValueNameDidNotExist => Result<string>.Create(error),
                   _ => Result<string>.Create(pathObject.ToString())
               };
    }

    private static string SearchSecondaryDrives(string steamGamesFolderPath, string steamGameId)
    {
        var libraryDataFilePath = Path.Combine(steamGamesFolderPath, "libraryfolders.vdf");
        if (File.Exists(libraryDataFilePath))
            return File.ReadLines(libraryDataFilePath)
                    .Where(line => line.Contains("path"))
                    .Select(line => Regex.Replace(line.Replace("path", "").Trim(), "\"|\\t|\\n|\\r", ""))
                    .Where(newPath => !newPath.StartsWith(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System))))
                    .Where(newPath => Directory.Exists(newPath))
                    .Select
                    (
                     newPath => new DirectoryInfo(newPath).GetFiles("appmanifest*.acf", SearchOption.AllDirectories)
                                                          .Where(file => file.Name.Contains(steamGameId))
                                                          .Select(file => Path.GetDirectoryName(file.FullName))
                                                          .FirstOrDefault()
                    )
                    .FirstOrDefault(ets2Path => ets2Path != null);

        return null;
    }
}
