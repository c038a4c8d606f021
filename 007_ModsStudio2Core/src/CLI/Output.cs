namespace ModsStudio2Core
{
    using System;
    using System.IO;

    /// <summary>
    /// Writes messages to the console and appends them to the log file; exceptions also go to the
    /// error log file, which the editor reads after an export.
    /// </summary>
    public static class Output
    {
        private static readonly object WriteLock = new object();

        /// <summary>
        /// Writes a message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="source">The method or verb that writes it.</param>
        public static void Write(string message, string source)
        {
            var line = $"{DateTime.Now:HH:mm:ss} [{source}] {message}";
            Console.WriteLine(line);
            Append(Filesystem.LogFile, line);
        }

        /// <summary>
        /// Writes a message in the given console colours.
        /// </summary>
        public static void WriteColored(string message, ConsoleColor foreground, ConsoleColor background, string source)
        {
            Console.ForegroundColor = foreground;
            Console.BackgroundColor = background;
            try
            {
                Write(message, source);
            }
            finally
            {
                Console.ResetColor();
            }
        }

        /// <summary>
        /// Writes an exception to the console, the log file and the error log file.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="critical">Whether it ends the current command.</param>
        public static void WriteException(Exception ex, bool critical = false)
        {
            var text = $"{DateTime.Now:HH:mm:ss} [{(critical ? "CRITICAL" : "ERROR")}] {ex}";
            Console.Error.WriteLine(text);
            Append(Filesystem.LogFile, text);
            Append(Filesystem.ErrorLogFile, text);
        }

        private static void Append(string file, string line)
        {
            try
            {
                lock (WriteLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.AppendAllText(file, line + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Log file not written: " + ex.Message);
            }
        }
    }
}
