using System;
using System.IO;
using Newtonsoft.Json;
using Serilog;

namespace CaldaTra;

/// <summary>
/// Service for loading and managing server configuration
/// </summary>
public static class ConfigurationService
{
    private const string ConfigFileName = "config.json";
    private static Configuration? _configuration;
    private static readonly object _lock = new object();

    /// <summary>
    /// Gets the server configuration, loading it from file if not already cached
    /// </summary>
    public static Configuration GetConfiguration()
    {
        // Checking without the lock is enough once the value is cached; the lock is taken only on
        // the first load.
        if (_configuration != null)
        {
            return _configuration;
        }

        lock (_lock)
        {
            // Double-check after acquiring lock
            if (_configuration != null)
            {
                return _configuration;
            }

            // A failed or missing file still caches a default Configuration, so the file is not
            // read again until ReloadConfiguration is called.
            _configuration = LoadConfiguration();
            return _configuration;
        }
    }

    /// <summary>
    /// Loads configuration from config.json file in the application root
    /// </summary>
    private static Configuration LoadConfiguration()
    {
        // Get the application root directory (where the DLL/EXE is located)
        var appRoot = AppDomain.CurrentDomain.BaseDirectory;
        var configPath = Path.Combine(appRoot, ConfigFileName);

        if (!File.Exists(configPath))
        {
            // GetConfiguration is called before Log.Logger is set up, so this message and the
            // warnings below may go to Serilog's default silent logger and be lost.
            Log.Debug("Configuration file not found at " + configPath + ". Using default configuration.");
            return new Configuration();
        }

        try
        {
            var json = File.ReadAllText(configPath);
            var config = JsonConvert.DeserializeObject<Configuration>(json);

            // Ensure FontsDirectory has a default if not specified or empty
            if (string.IsNullOrWhiteSpace(config!.FontsDirectory))
            {
                config.FontsDirectory = Configuration.DefaultFontsDirectory;
            }
            Log.Debug("Configuration loaded from " + configPath);
            return config;
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "Failed to read configuration from " + configPath + ". Using default configuration.");
            return new Configuration();
        }
    }

    /// <summary>
    /// Reloads the configuration from disk (useful for testing or runtime updates)
    /// </summary>
    public static void ReloadConfiguration()
    {
        lock (_lock)
        {
            // Only the cache is cleared; the file is read on the next GetConfiguration call, and
            // loggers built before that keep their old settings.
            _configuration = null;
        }
    }
}
