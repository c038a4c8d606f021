/*
 * Provides the app's logger factory, which writes Information and higher to daily files named
 * app-yyyyMMdd.log in a Logs folder under the app data root. Every FileLogger shares one static
 * lock, current path and date, so all categories append to the same file. The first write, and the
 * first write of each new UTC day, switches the path and prunes old files. File errors during
 * appends and pruning are swallowed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Extensions.Logging;

namespace SELDANOR.ScsTelemetryApp.Utils;

internal static class AppLogging
{
    /// <summary>
    /// Pruning keeps at most this many app-*.log files and deletes the oldest beyond it.
    /// </summary>
    private const int MaxLogFilesToKeep = 10;

    private static readonly object s_lock = new();
    private static string? s_logFolder;
    private static string? s_currentLogPath;
    /// <summary>
    /// UTC date of the current file, compared with today's date on every write to decide when to
    /// roll over.
    /// </summary>
    private static DateTime s_currentDateUtc;
    private static ILoggerFactory? s_factory;

    /// <summary>
    /// Created lazily on first use, so the first CreateLogger call builds the factory and resolves
    /// the log folder.
    /// </summary>
    public static ILoggerFactory Factory =>
        s_factory ??= CreateFactory();

    internal static ILoggerProvider CreateFileProvider()
    {
        return new FileLoggerProvider(GetLogFolder(), "app");
    }

    public static string LogFolder => GetLogFolder();

    public static ILogger CreateLogger(string categoryName)
    {
        return Factory.CreateLogger(categoryName);
    }

    private static ILoggerFactory CreateFactory()
    {
        return LoggerFactory.Create(builder =>
        {
            builder.SetMinimumLevel(LogLevel.Information);
            builder.AddProvider(CreateFileProvider());
        });
    }

    private static string GetLogFolder()
    {
        // Cached after the first call, so the directory is created once and not checked again.
        if (s_logFolder != null)
            return s_logFolder;

        var root = Filesystem.AppDataRoot;
        var folder = Path.Combine(root, "Logs");
        Directory.CreateDirectory(folder);
        s_logFolder = folder;
        return folder;
    }

    private static void CleanupOldLogs(string folder, string prefix)
    {
        try
        {
            var dir = new DirectoryInfo(folder);
            var logs = dir.GetFiles($"{prefix}-*.log");
            if (logs.Length <= MaxLogFilesToKeep)
                return;

            // Names embed yyyyMMdd, so ordinal order is oldest first. With 12 files, deleteCount
            // is 2 and the two earliest days are removed.
            Array.Sort(logs, static (a, b) => string.CompareOrdinal(a.Name, b.Name));
            var deleteCount = logs.Length - MaxLogFilesToKeep;
            for (var i = 0; i < deleteCount; i++)
            {
                // Each delete is tried separately, so one locked file does not stop the rest.
                try
                {
                    logs[i].Delete();
                }
                catch
                {
                }
            }
        }
        catch
        {
        }
    }

    private sealed class FileLoggerProvider : ILoggerProvider
    {
        private readonly string _folder;
        private readonly string _prefix;

        public FileLoggerProvider(string folder, string prefix)
        {
            _folder = folder;
            _prefix = prefix;
        }

        public ILogger CreateLogger(string categoryName)
        {
            return new FileLogger(categoryName, _folder, _prefix);
        }

        public void Dispose()
        {
        }
    }

    private sealed class FileLogger : ILogger
    {
        private readonly string _category;
        private readonly string _folder;
        private readonly string _prefix;

        public FileLogger(string category, string folder, string prefix)
        {
            _category = category;
            _folder = folder;
            _prefix = prefix;
        }

        public IDisposable BeginScope<TState>(TState state) where TState : notnull
        {
            return NullScope.Instance;
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            return logLevel >= LogLevel.Information;
        }

        public void Log<TState>(
            LogLevel logLevel,
            EventId eventId,
            TState state,
            Exception? exception,
            Func<TState, Exception?, string> formatter)
        {
            if (!IsEnabled(logLevel))
                return;

            var message = formatter(state, exception);
            // Skips blank messages unless an exception is attached, in which case the line is
            // still written.
            if (string.IsNullOrWhiteSpace(message) && exception == null)
                return;

            var line = FormatLine(logLevel, _category, message, exception);
            WriteLine(line);
        }

        private string FormatLine(
            LogLevel level,
            string category,
            string message,
            Exception? exception)
        {
            // Line timestamps use local time with milliseconds, while the file name uses the UTC
            // date.
            var ts = DateTimeOffset.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (exception == null)
            {
                return $"{ts} [{level}] {category} - {message}";
            }

            // The exception's ToString output, including the stack trace, follows on its own
            // lines.
            return $"{ts} [{level}] {category} - {message}{Environment.NewLine}{exception}";
        }

        private void WriteLine(string line)
        {
            // The static lock serialises all loggers, guarding both the shared path and date state
            // and the append itself.
            lock (s_lock)
            {
                var today = DateTime.UtcNow.Date;
                // Rolls over on the first write or when the UTC date changes, and prunes before
                // appending.
                if (s_currentLogPath == null || s_currentDateUtc != today)
                {
                    s_currentDateUtc = today;
                    var filename = $"{_prefix}-{today:yyyyMMdd}.log";
                    s_currentLogPath = Path.Combine(_folder, filename);
                    CleanupOldLogs(_folder, _prefix);
                }

                try
                {
                    File.AppendAllText(s_currentLogPath, line + Environment.NewLine, Encoding.UTF8);
                }
                catch
                {
                    // Ignore logging failures to avoid crashes.
                }
            }
        }
    }

    private sealed class NullScope : IDisposable
    {
        public static readonly NullScope Instance = new();

        public void Dispose()
        {
        }
    }
}
