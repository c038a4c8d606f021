namespace ModsStudio2Library.Utils;

public static class LogUtils
{
    /// <summary>
    /// The log of the library, in the documents folder.
    /// </summary>
    public static string LogFile => FileUtils.ModsStudio2DocumentsFolder + "LogFile.txt";

    /// <summary>
    /// Appends a time-stamped line to the log. Logging never throws: a line that cannot be written
    /// is dropped.
    /// </summary>
    public static void Write(string message)
    {
        try
        {
            Directory.CreateDirectory(FileUtils.ModsStudio2DocumentsFolder);
            File.AppendAllText(LogFile, $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {message}{Environment.NewLine}");
        }
        catch (Exception)
        {
            // ignored
        }
    }
}
