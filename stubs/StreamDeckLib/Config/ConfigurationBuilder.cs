// Stand-in for the Stream Deck plug-in toolkit (not served): the plug-in's start-up settings.
// The Stream Deck app starts a plug-in in its own folder's parent, so the current folder is set to
// the program's, where the manifest and Images/ are.
using Microsoft.Extensions.Logging;

namespace StreamDeckLib.Config
{
    public class ConfigurationBuilder : IDisposable
    {
        private ConfigurationBuilder(ILoggerFactory loggerFactory)
        {
            LoggerFactory = loggerFactory;
        }

        /// <summary>
        /// Logs go to standard error, so standard output stays free.
        /// </summary>
        public ILoggerFactory LoggerFactory { get; }

        public static ConfigurationBuilder BuildDefaultConfiguration(string[] args)
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            var loggerFactory = Microsoft.Extensions.Logging.LoggerFactory.Create(builder => builder
                .SetMinimumLevel(LogLevel.Information)
                .AddSimpleConsole(options => options.SingleLine = true)
                .AddConsole(options => options.LogToStandardErrorThreshold = LogLevel.Trace));
            return new ConfigurationBuilder(loggerFactory);
        }

        public void Dispose() => LoggerFactory.Dispose();
    }
}
