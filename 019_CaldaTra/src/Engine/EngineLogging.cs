/*
 * Replaces the global Serilog logger with one that writes JSON events to caldatra-engine.json in
 * the given directory, rolling daily or at 1 GiB and keeping seven files, and records that path.
 */
using Serilog;
using Serilog.Events;

namespace CaldaTra.Engine;

public static class EngineLogging
{
    public static string? LogFileBasePath { get; private set; }

    /// <summary>
    /// Call this before logging; creating the directory first lets the file sink open its file
    /// there.
    /// </summary>
    public static void Configure(string logDirectory, string logLevel)
    {
        Directory.CreateDirectory(logDirectory);
        string logFile = Path.Combine(logDirectory, "caldatra-engine.json");
        LogFileBasePath = logFile;
        LogEventLevel level = ParseLogLevel(logLevel);

        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Is(level)
            .Enrich.FromLogContext()
            .WriteTo.File(
                new Serilog.Formatting.Json.JsonFormatter(),
                logFile,
                rollingInterval: Serilog.RollingInterval.Day,
                retainedFileCountLimit: 7,
                fileSizeLimitBytes: 1_073_741_824,
                rollOnFileSizeLimit: true,
                shared: true)
            .CreateLogger();
    }

    /// <summary>
    /// Matching is case-insensitive; null or any other name, including "VERBOSE", falls back to
    /// Information.
    /// </summary>
    private static LogEventLevel ParseLogLevel(string? level) => level?.ToUpperInvariant() switch
    {
        "TRACE" => LogEventLevel.Verbose,
        "DEBUG" => LogEventLevel.Debug,
        "INFO" or "INFORMATION" => LogEventLevel.Information,
        "WARNING" => LogEventLevel.Warning,
        "ERROR" => LogEventLevel.Error,
        _ => LogEventLevel.Information,
    };
}
