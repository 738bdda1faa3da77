/*
 * Loads settings once from config.json in the application's base directory and caches them for the
 * whole process. GetConfiguration checks the cache, then checks again under a lock, so threads
 * that race on first use still read the file only once. A missing file, or a read or parse
 * failure, yields a default Configuration instead of an exception. ReloadConfiguration clears the
 * cache, so the next GetConfiguration call reads the file again.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Serilog;

namespace CaldaTra.Server;

public class Configuration
{
    public static string DefaultFontsDirectory => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts");

    /// <summary>
    /// A configuration built without a file, for example when config.json is missing, still gets a
    /// usable fonts path from this default.
    /// </summary>
    public Configuration()
    {
        FontsDirectory = DefaultFontsDirectory;
    }

    [JsonProperty("logDirectory")] public string? LogDirectory { get; set; }
    [JsonProperty("logLevel")] public string? LogLevel { get; set; }
    [JsonProperty("showServerConsole")] public bool ShowServerConsole { get; set; }
    [JsonProperty("fileServerPort")] public int? FileServerPort { get; set; }
    [JsonProperty("fontsDirectory")] public string? FontsDirectory { get; set; }
    [JsonProperty("frontendMode")] public string? FrontendMode { get; set; }
}

public static class ConfigurationService
{
    private static readonly object _lock = new();
    private static Configuration? _configuration;
    private const string ConfigFileName = "config.json";

    public static Configuration GetConfiguration()
    {
        // This fast path skips the lock once a configuration is cached.
        if (_configuration != null)
        {
            return _configuration;
        }

        lock (_lock)
        {
            // A second check is needed because another thread may have loaded the configuration
            // while this one waited for the lock.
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
        var configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName);
        
        if (!File.Exists(configPath))
        {
            Log.Debug($"Configuration file not found at {configPath}. Using default configuration.");
            return new Configuration();
        }

        try
        {
            var json = File.ReadAllText(configPath);
            var config = JsonConvert.DeserializeObject<Configuration>(json)!;
            // Deserializing can overwrite the constructor's default with null or an empty string,
            // for example "fontsDirectory": "", so the default is put back here.
            if (string.IsNullOrWhiteSpace(config.FontsDirectory))
            {
                config.FontsDirectory = Configuration.DefaultFontsDirectory;
            }
            Log.Debug($"Configuration loaded from {configPath}");
            return config;
        }
        catch (Exception ex)
        {
            Log.Warning(ex, $"Failed to read configuration from {configPath}. Using default configuration.");
            return new Configuration();
        }
    }

    public static void ReloadConfiguration()
    {
        lock (_lock)
        {
            // Callers that already hold the old instance keep using it, because only the cached
            // reference is cleared.
            _configuration = null;
        }
    }
}
