using System.Runtime.CompilerServices;

namespace ModsStudio2.Tests;

/// <summary>
/// The tests run with a home and Documents folder of their own, so the licence file that the
/// telemetry app and the plug-in read from Documents (UserData.m2b) is never this machine's.
/// </summary>
internal static class OwnHome
{
    [ModuleInitializer]
    internal static void Set()
    {
        var home = Directory.CreateTempSubdirectory("ms2-home-").FullName;
        Environment.SetEnvironmentVariable("HOME", home);
        Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateDirectory(Path.Combine(home, "Documents")).FullName);
    }
}
