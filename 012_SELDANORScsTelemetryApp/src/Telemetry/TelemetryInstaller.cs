/*
 * Keeps a copy of the bundled telemetry DLL at a fixed path under ProgramData, and registers or
 * removes that path as a plugin value under a given HKLM registry key. Install refreshes the DLL
 * copy first and then writes the registry value. IsInstalled counts a key as installed only when
 * its value points at that same path. Copy failures are logged and swallowed, while registry
 * failures are logged and rethrown.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using SELDANOR.ScsTelemetryApp.Utils;

namespace SELDANOR.ScsTelemetryApp.Telemetry;
internal static class TelemetryConstants
{
    public const string PluginValueName = "CalneDex.MS2Telemetry";
    public const string Ets2RegistryKey = @"SOFTWARE\SCS Software\Euro Truck Simulator 2\Plugins";
    public const string AtsRegistryKey = @"SOFTWARE\SCS Software\American Truck Simulator\Plugins";

    /// <summary>
    /// Expanded once, when the class is first used, so a later change to the environment variable
    /// does not move it.
    /// </summary>
    public static readonly string StableDllPath = Environment.ExpandEnvironmentVariables(
        @"%ProgramData%\CalneDex\SCS Telemetry\ms2-telemetry.dll");
}

internal static class TelemetryInstaller
{
    private static readonly ILogger Logger = AppLogging.CreateLogger("TelemetryInstaller");
    public static void EnsureDllIsUpToDate()
    {
        var sourcePath = Path.Combine(AppContext.BaseDirectory, "Binaries", "ms2-telemetry.dll");
        var destDir = Path.GetDirectoryName(TelemetryConstants.StableDllPath)!;
        var destPath = TelemetryConstants.StableDllPath;

        try
        {
            System.IO.Directory.CreateDirectory(destDir);
            // Copies when the target is missing or when FilesEqual reports a difference in size or
            // UTC write time.
            if (!File.Exists(destPath) || !FilesEqual(sourcePath, destPath))
                System.IO.File.Copy(sourcePath, destPath, overwrite: true);
        }
        catch (Exception exception)
        {
            Logger.LogError(exception, "Failed to copy telemetry DLL.");
        }
    }

    private static bool FilesEqual(string a, string b)
    {
        var fileA = new FileInfo(a);
        var fileB = new FileInfo(b);
        // Uses only the length and the last-write time and never reads the bytes.
        return fileA.Length == fileB.Length
               && fileA.LastWriteTimeUtc == fileB.LastWriteTimeUtc;
    }

    public static bool IsInstalled(string registryPath)
    {
        using var key = Registry.LocalMachine.OpenSubKey(registryPath);
        var value = key?.GetValue(TelemetryConstants.PluginValueName) as string;
        // A missing key, a missing value or a non-string value gives null, which compares unequal
        // and yields false. Case is ignored when comparing the path.
        return string.Equals(value, TelemetryConstants.StableDllPath, StringComparison.OrdinalIgnoreCase);
    }

    public static void Install(string registryPath)
    {
        // Copy errors are swallowed inside EnsureDllIsUpToDate, so the registry value is still
        // written even if the copy failed.
        EnsureDllIsUpToDate();
        try
        {
            using var key = Registry.LocalMachine.CreateSubKey(registryPath, writable: true);
            key.SetValue(
                TelemetryConstants.PluginValueName,
                TelemetryConstants.StableDllPath,
                RegistryValueKind.String);

            Logger.LogInformation("Telemetry installed at {RegistryPath}.", registryPath);
        }
        catch (Exception exception)
        {
            Logger.LogError(exception, "Telemetry install failed at {RegistryPath}.", registryPath);
            throw;
        }
    }

    public static void Uninstall(string registryPath)
    {
        try
        {
            using var key = Registry.LocalMachine.OpenSubKey(registryPath, writable: true);
            key?.DeleteValue(TelemetryConstants.PluginValueName, throwOnMissingValue: false);
            Logger.LogInformation("Telemetry uninstalled at {RegistryPath}.", registryPath);
        }
        catch (Exception exception)
        {
            Logger.LogError(exception, "Telemetry uninstall failed at {RegistryPath}.", registryPath);
            throw;
        }
    }
}
