namespace ModsStudio2Library.Utils;

public static class RegistryUtils
{
    /// <summary>
    /// True when the program runs elevated (as administrator), which writing file associations needs.
    /// </summary>
    public static bool UserHasAdministratorPrivileges() => Environment.IsPrivilegedProcess;
}
