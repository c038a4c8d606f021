namespace ModsStudio2Library.Utils;

/// <summary>
/// File Environment from which the file has been loaded
/// </summary>
public enum FileEnv
{
    /// <summary>
    /// File system and zip sources may need different path handling.
    /// </summary>
    FileSystem,
    Zip,
    /// <summary>
    /// Unpacked game or mod files on this machine, reached through SCS paths.
    /// </summary>
    u64,
}
