namespace ModsStudio2Library.Utils;

public static class VersionUtils
{
    /// <summary>
    /// The version of this library, e.g. "2.4.1".
    /// </summary>
    public static string GetMs2LibVersion() => typeof(VersionUtils).Assembly.GetName().Version?.ToString(3);

    /// <summary>
    /// True when the version ("2.5.0", a leading 'v' allowed) is newer than this library, or with
    /// orEqual also when it is the same. Text that is no version gives false.
    /// </summary>
    public static bool IsVersionNewerThanLibrary(string version, bool orEqual)
    {
        if (!Version.TryParse(version?.TrimStart('v', 'V'), out var other)) return false;
        var library = Version.Parse(GetMs2LibVersion());
        var compared = Normalize(other).CompareTo(Normalize(library));
        return compared > 0 || (orEqual && compared == 0);
    }

    private static Version Normalize(Version v) => new(v.Major, v.Minor, Math.Max(v.Build, 0));
}
