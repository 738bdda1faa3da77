/*
 * Loads the server Configuration from config.json beside the application on first use and caches
 * it in a static field until ReloadConfiguration clears it. A missing or unreadable file gives a
 * default Configuration, and that default is cached just like a loaded one.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Serilog;

namespace CaldaTra.Server
{
    public static class ConfigurationService
    {
        private static Configuration _configuration = null;
        private static readonly object _lock = new object();
        private const string ConfigFileName = "config.json";

        /// <summary>
        /// Get the server configuration
        /// </summary>
        public static Configuration GetConfiguration()
        {
            if (_configuration != null)
            {
                return _configuration;
            }

            lock (_lock)
            {
                // Checked again under the lock so two threads that both passed the first check
                // read the file only once.
                if (_configuration != null)
                {
                    return _configuration;
                }

                _configuration = LoadConfiguration();
                return _configuration;
            }
        }

        private static Configuration LoadConfiguration()
        {
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName);

            if (!File.Exists(configPath))
            {
                Log.Debug("Configuration file not found at " + configPath + ". Using default configuration.");
                return new Configuration();
            }

            try
            {
                string jsonContent = File.ReadAllText(configPath);
                Configuration config = JsonConvert.DeserializeObject<Configuration>(jsonContent);

                // An explicit null or blank fontsDirectory in the JSON overrides the constructor
                // default, so the default is put back here.
                if (string.IsNullOrWhiteSpace(config.FontsDirectory))
                {
                    config.FontsDirectory = Configuration.DefaultFontsDirectory;
                }

                Log.Debug("Configuration loaded from " + configPath);
                return config;
            }
            catch (Exception ex)
            {
                // Any read or parse error lands here, including a file that deserializes to null
                // and then fails on the FontsDirectory check.
                Log.Warning(ex, "Failed to read configuration from " + configPath + ". Using default configuration.");
                return new Configuration();
            }
        }

        public static void ReloadConfiguration()
        {
            lock (_lock)
            {
                // Only drops the cache; the file is read again on the next GetConfiguration call.
                _configuration = null;
            }
        }
    }
}
