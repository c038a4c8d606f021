namespace ModsStudio2Library.Utils;

/// <summary>
/// A log file of its own; every line is appended as soon as it is written.
/// </summary>
public class Log
{
    private readonly string path;

    public Log(string path)
    {
        this.path = path;
    }

    /// <summary>
    /// Appends a time-stamped line, the message formatted with the arguments as string.Format does.
    /// </summary>
    public void Write(string message, params object[] args) =>
        WriteWithoutTimestamp($"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {(args.Length == 0 ? message : string.Format(message, args))}");

    public void WriteWithoutTimestamp(string message) => File.AppendAllText(path, message + Environment.NewLine);
}
