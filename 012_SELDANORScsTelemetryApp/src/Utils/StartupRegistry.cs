/*
 * Mirrors the start-with-Windows setting into the current user's Run key. Enabling writes the
 * quoted executable path with an optional minimized flag, and disabling deletes the value.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace SELDANOR.ScsTelemetryApp.Utils;
internal static class StartupRegistry
{
    private static readonly ILogger Logger = AppLogging.CreateLogger("StartupRegistry");
    private const string RunKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
    private const string RunValueName = "SELDANOR.ScsTelemetryApp";

    public static void SyncFromSettings(AppSettings settings)
    {
        if (settings.StartWithWindows)
        {
            SetEnabled(true, settings.MinimizeToTray);
            Logger.LogInformation("Startup registry enabled. MinimizeToTray={Minimize}", settings.MinimizeToTray);
        }
        else
        {
            SetEnabled(false, settings.MinimizeToTray);
            Logger.LogInformation("Startup registry disabled.");
        }
    }

    public static bool IsEnabled()
    {
        using var key = Registry.CurrentUser.OpenSubKey(RunKeyPath);
        var value = key?.GetValue(RunValueName) as string;
        // Only checks that some non-blank value exists; it does not compare it with the current
        // executable path.
        return !string.IsNullOrWhiteSpace(value);
    }

    public static void SetEnabled(bool enabled, bool minimizeToTray)
    {
        using var key = Registry.CurrentUser.CreateSubKey(RunKeyPath, writable: true);
        if (key is null)
            return;

        if (!enabled)
        {
            // The false argument makes a missing value a no-op rather than an error.
            key.DeleteValue(RunValueName, false);
            return;
        }

        var exePath = Environment.ProcessPath;

        if (string.IsNullOrWhiteSpace(exePath))
            return;

        var args = minimizeToTray ? " --minimized" : string.Empty;
        // For an executable at app.exe with tray minimising on, this stores "app.exe" in quotes
        // followed by " --minimized". The quotes keep paths that contain spaces intact.
        var valueData = $"\"{exePath}\"{args}";
        key.SetValue(RunValueName, valueData);
    }
}
