using System;
using Newtonsoft.Json;

namespace CaldaTra;

/// <summary>
/// Server configuration loaded from config.json file
/// </summary>
public class Configuration
{
    /// <summary>
    /// Default fonts directory - located in the application root
    /// </summary>
    public static string DefaultFontsDirectory
    {
        get
        {
            // BaseDirectory is the folder of the running application, not the current working
            // directory.
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            return System.IO.Path.Combine(baseDir, "fonts");
        }
    }

    public Configuration()
    {
        // Set in the constructor so a configuration missing from the file, or failing to parse,
        // still points to the fonts folder beside the executable.
        FontsDirectory = DefaultFontsDirectory;
    }

    /// <summary>
    /// Directory path for log files
    /// </summary>
    [JsonProperty("logDirectory")]
    public string? LogDirectory { get; set; }

    /// <summary>
    /// Log level (TRACE, DEBUG, INFO, WARNING, ERROR)
    /// </summary>
    [JsonProperty("logLevel")]
    public string? LogLevel { get; set; }

    /// <summary>
    /// Whether to show the server console window
    /// </summary>
    [JsonProperty("showServerConsole")]
    public bool ShowServerConsole { get; set; } = false;

    /// <summary>
    /// Port number for the file server (nullable = not configured)
    /// </summary>
    [JsonProperty("fileServerPort")]
    public int? FileServerPort { get; set; }

    /// <summary>
    /// Directory containing font files (nullable = use default)
    /// </summary>
    [JsonProperty("fontsDirectory")]
    public string? FontsDirectory { get; set; }

    /// <summary>
    /// Frontend mode
    /// </summary>
    [JsonProperty("frontendMode")]
    public string? FrontendMode { get; set; }
}
