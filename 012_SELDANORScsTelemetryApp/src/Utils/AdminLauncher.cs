/*
 * Relaunches the running executable with the given arguments through the shell runas verb, which
 * requests elevation. It returns true once the process starts, without waiting for it; a missing
 * process path or any launch exception gives false.
 */
using System.Diagnostics;

namespace SELDANOR.ScsTelemetryApp.Utils;

internal static class AdminLauncher
{
    public static bool TryRunElevated(string arguments)
    {
        var exe = Environment.ProcessPath;
        if (string.IsNullOrWhiteSpace(exe))
            return false;

        try
        {
            var psi = new ProcessStartInfo
            {
                FileName = exe,
                Arguments = arguments,
                UseShellExecute = true,
                Verb = "runas"
            };

            Process.Start(psi);
            return true;
        }
        catch
        {
            return false;
        }
    }
}
