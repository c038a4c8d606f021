/*
 * Handles an admin command line of the form --admin install|uninstall ets2|ats by installing or
 * uninstalling telemetry under one of two fixed plugin registry keys. Arguments are flattened
 * first, then the flag, command and target are checked in turn. Any mismatch returns false with no
 * effect beyond logging; true means an installer call ran, and exceptions from that call are not
 * caught here.
 */
using Microsoft.Extensions.Logging;
using SELDANOR.ScsTelemetryApp.Telemetry;

namespace SELDANOR.ScsTelemetryApp.Utils;

internal static class AdminCommands
{
    private static readonly ILogger Logger = AppLogging.CreateLogger("AdminCommands");

    public static bool TryHandleFromCommandLine()
    {
        // Skip(1) drops the executable path, and splitting each argument on spaces lets a single
        // quoted token such as "--admin install ets2" count as three arguments.
        var args = Environment.GetCommandLineArgs()
            .Skip(1)
            .SelectMany(SplitArg)
            .ToArray();

        if (args.Length > 0 && EqualsCi(args[0], "--admin"))
        {
            Logger.LogInformation("Admin command args: {Args}", string.Join(" ", args));
        }

        if (args.Length < 3)
            return false;

        if (!EqualsCi(args[0], "--admin"))
            return false;

        // Both values are lowercased, so "INSTALL ATS" matches like "install ats".
        var command = args[1].ToLowerInvariant();
        var target = args[2].ToLowerInvariant();
        var registryKey = target switch
        {
            "ets2" => "SOFTWARE\\SCS Software\\Euro Truck Simulator 2\\Plugins",
            "ats" => "SOFTWARE\\SCS Software\\American Truck Simulator\\Plugins",
            _ => (string?)null
        };

        if (registryKey == null)
            return false;

        if (command == "install")
        {
            Logger.LogInformation("Admin install requested for {Game}.", target);
            TelemetryInstaller.Install(registryKey);
            return true;
        }

        if (command == "uninstall")
        {
            Logger.LogInformation("Admin uninstall requested for {Game}.", target);
            TelemetryInstaller.Uninstall(registryKey);
            return true;
        }

        return false;
    }

    private static bool EqualsCi(string a, string b)
    {
        return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    private static string[] SplitArg(string s)
    {
        return s.Split(' ', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
    }
}
