/*
 * Entry point of the plugin: builds configuration from the launch arguments, then registers every
 * action class in this assembly with the connection manager and runs it until it stops. The
 * configuration is disposed afterward, even on failure. It also exposes Ms2ProActivated, a cached
 * check of the activation token in the license file.
 */
using Microsoft.Extensions.Caching.Memory;
using ModsStudio2Library.Utils.Managers;
using VelmeTec.Utils;
using StreamDeckLib;
using StreamDeckLib.Config;

namespace VelmeTec
{
    internal class Program
    {
        private static readonly IMemoryCache s_cache = new MemoryCache(new MemoryCacheOptions());

        public static bool Ms2ProActivated
        {
            get
            {
                // A cached result is returned without touching the license file.
                if (s_cache.TryGetValue("Ms2ProActivated", out bool ms2ProActive)) return ms2ProActive;

                var activationToken = ActivationManager.ReadActivationToken(FileUtils.LicenseActivationFile);
                // A missing or invalid token counts as not activated.
                ms2ProActive = activationToken is not null && activationToken.Valid;

                // The expiry is fixed from now: a result read at the first call is reused for 30
                // minutes, then the file is read again.
                s_cache.Set("Ms2ProActivated", ms2ProActive, TimeSpan.FromMinutes(30));
                return ms2ProActive;
            }
        }

        private static async Task Main(string[] args)
        {
            var config = ConfigurationBuilder.BuildDefaultConfiguration(args);

            try
            {
                // Initialize the ConnectionManager using the passed in arguments and configuration.
                // All Actions will be automatically registered.
                // After all necessary Actions are registered call the .StartAsync() method.
                await ConnectionManager
                    .Initialize(args, config.LoggerFactory)
                    .RegisterAllActions(typeof(Program).Assembly)
                    .StartAsync();
            }
            finally
            {
                config?.Dispose();
            }
        }
    }
}
