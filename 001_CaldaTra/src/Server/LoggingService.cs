using System.Diagnostics;
using Microsoft.AspNetCore.SignalR;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Json;

namespace CaldaTra.Server;

/// <summary>
/// Service for configuring Serilog logging with environment variable support.
/// </summary>
public static class LoggingService
{
    /// <summary>
    /// Gets the log directory from environment variable or configuration.
    /// </summary>
    private static string GetLogDirectory()
    {
        // Priority order: Environment variable > Configuration > Default
        string? envLogDir = System.Environment.GetEnvironmentVariable("WELVITOR_LOG_DIR");
        // The environment variable wins over configuration, and a missing directory is created so
        // the file sink can open its path.
        if (!string.IsNullOrEmpty(envLogDir))
        {
            if (!Directory.Exists(envLogDir))
            {
                Directory.CreateDirectory(envLogDir);
            }
            return envLogDir;
        }

        Configuration config = ConfigurationService.GetConfiguration();
        if (!string.IsNullOrEmpty(config.LogDirectory))
        {
            // Configured paths may contain environment variable references such as %APPDATA%,
            // which are expanded before use.
            string expandedPath = System.Environment.ExpandEnvironmentVariables(config.LogDirectory);
            if (!Directory.Exists(expandedPath))
            {
                Directory.CreateDirectory(expandedPath);
            }
            return expandedPath;
        }

        // Default: AppData/Welvitor/PDF Pro/CV/xfa_logs
        string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
        string logDir = Path.Combine(commonAppData, "Welvitor", "PDF Pro", "CV", "xfa_logs");

        if (!Directory.Exists(logDir))
        {
            Directory.CreateDirectory(logDir);
        }

        return logDir;
    }

    /// <summary>
    /// Gets the log level from environment variable or configuration.
    /// </summary>
    private static LogEventLevel GetLogLevel()
    {
        // Priority order: Environment variable > Configuration > Default
        string? envLogLevel = System.Environment.GetEnvironmentVariable("WELVITOR_LOG_LEVEL");
        if (!string.IsNullOrEmpty(envLogLevel))
        {
            return ParseLogLevel(envLogLevel);
        }

        Configuration config = ConfigurationService.GetConfiguration();
        if (!string.IsNullOrEmpty(config.LogLevel))
        {
            return ParseLogLevel(config.LogLevel);
        }

        return LogEventLevel.Information;
    }

    private static LogEventLevel ParseLogLevel(string? level)
    {
        // Matching ignores case, and any unknown or null value falls back to Information rather
        // than failing startup.
        return level?.ToUpperInvariant() switch
        {
            "TRACE" => LogEventLevel.Verbose,
            "DEBUG" => LogEventLevel.Debug,
            "INFO" => LogEventLevel.Information,
            "WARNING" => LogEventLevel.Warning,
            "ERROR" => LogEventLevel.Error,
            _ => LogEventLevel.Information
        };
    }

    /// <summary>
    /// Gets the base path used for rolling log files (without the date/index suffix).
    /// </summary>
    public static string? LogFileBasePath { get; private set; }

    /// <summary>
    /// Determines whether the server console window should be shown and logs written to the console.
    /// </summary>
    private static bool ShouldShowServerConsole()
    {
        // The console sink is added when the configuration enables it or a debugger is attached,
        // so debugging always shows console output.
        return ConfigurationService.GetConfiguration().ShowServerConsole || Debugger.IsAttached;
    }

    /// <summary>
    /// Configures Serilog to use environment variable settings for log level and directory.
    /// </summary>
    public static void ConfigureLogging()
    {
        LogEventLevel minLevel = GetLogLevel();
        string logDir = GetLogDirectory();
        // The file sink adds its date and index suffix to this base name, so LogFileBasePath gives
        // the prefix shared by all rolled files.
        string logPath = Path.Combine(logDir, "caldatra-server.json");
        LogFileBasePath = logPath;

        // The file sink accepts Verbose, so the overall minimum level alone decides what reaches
        // the file.
        LoggerConfiguration loggerConfig = new LoggerConfiguration()
            .MinimumLevel.Is(minLevel)
            .Enrich.FromLogContext()
            .WriteTo.File(new JsonFormatter(),
                logPath,
                restrictedToMinimumLevel: LogEventLevel.Verbose,
                fileSizeLimitBytes: 1024 * 1024 * 1024, // 1GB size limit per file
                rollingInterval: RollingInterval.Day,
                retainedFileCountLimit: 7, // Keep 7 log files
                rollOnFileSizeLimit: true, // Roll to new file when size limit is reached
                shared: true); // Allow multiple processes to write to the same log file

        // Only add console sink if we should show the server console (debugger attached OR config setting)
        if (ShouldShowServerConsole())
        {
            loggerConfig = loggerConfig.WriteTo.Console();
        }

        Log.Logger = loggerConfig.CreateLogger();

        // Add TraceListener to capture System.Diagnostics.Trace calls from native interop
        if (!Trace.Listeners.OfType<SerilogTraceListener.SerilogTraceListener>().Any())
        {
            Trace.Listeners.Add(new SerilogTraceListener.SerilogTraceListener());
        }

        Log.Information($"Logging initialized. Level: {minLevel}, Log directory: {logDir}");
    }

    /// <summary>
    /// Adds a SignalR sink to Serilog that broadcasts Warning and Error logs to UI clients.
    /// Should be called after the SignalR hub is configured.
    /// </summary>
    public static void AddSignalRLogSink(IHubContext<XfaHub> hubContext)
    {
        if (hubContext == null)
        {
            Log.Warning("Cannot add SignalR log sink: hubContext is null");
            return;
        }

        // This replaces the whole logger rather than adding to it, so the file and console sinks
        // are set up again here and must stay in step with ConfigureLogging.
        LogEventLevel minLevel = GetLogLevel();
        string logDir = GetLogDirectory();
        string logPath = Path.Combine(logDir, "caldatra-server.json");

        // The old global logger is replaced without being disposed.
        LoggerConfiguration loggerConfig = new LoggerConfiguration()
            .MinimumLevel.Is(minLevel)
            .Enrich.FromLogContext()
            .WriteTo.File(new JsonFormatter(),
                logPath,
                restrictedToMinimumLevel: LogEventLevel.Verbose,
                fileSizeLimitBytes: 1024 * 1024 * 1024, // 1GB size limit per file
                rollingInterval: RollingInterval.Day,
                retainedFileCountLimit: 7, // Keep 7 log files
                rollOnFileSizeLimit: true, // Roll to new file when size limit is reached
                shared: true) // Allow multiple processes to write to the same log file
            .WriteTo.Logger(lc => lc
                .Filter.ByIncludingOnly(evt => evt.Level == LogEventLevel.Warning || evt.Level == LogEventLevel.Error)
                .WriteTo.Sink(new SignalRLogSink(hubContext, null), restrictedToMinimumLevel: LogEventLevel.Verbose));

        // Only add console sink if we should show the server console (debugger attached OR config setting)
        if (ShouldShowServerConsole())
        {
            loggerConfig = loggerConfig.WriteTo.Console();
        }

        Log.Logger = loggerConfig.CreateLogger();

        Log.Information("SignalR log sink added successfully - server logs (Warning and Error only) will be broadcast to clients");
    }
}
