using System;
using System.Diagnostics;
using System.IO;
using Microsoft.AspNetCore.SignalR;
using Serilog;
using Serilog.Events;
using Serilog.Formatting;
using Serilog.Formatting.Json;
using SerilogTraceListener;

namespace CaldaTra;

/// <summary>
/// Configures logging for the application
/// </summary>
public static class LoggingService
{
    /// <summary>
    /// Gets the log directory from configuration file, environment variable, or default
    /// </summary>
    private static string GetLogDirectory()
    {
        // Check environment variable first (highest priority)
        var envLogDir = Environment.GetEnvironmentVariable("WELVITOR_LOG_DIR");
        // The environment variable wins over the config file; the folder is created if missing,
        // and a failure to create it throws out of ConfigureLogging.
        if (!string.IsNullOrEmpty(envLogDir))
        {
            if (!Directory.Exists(envLogDir))
            {
                Directory.CreateDirectory(envLogDir);
            }
            return envLogDir;
        }

        // Check configuration file
        var config = ConfigurationService.GetConfiguration();
        if (!string.IsNullOrEmpty(config.LogDirectory))
        {
            // Environment variables in paths are expanded
            var configLogDir = Environment.ExpandEnvironmentVariables(config.LogDirectory);
            if (!Directory.Exists(configLogDir))
            {
                Directory.CreateDirectory(configLogDir);
            }
            return configLogDir;
        }

        // Fall back to default: %AppData%/Welvitor/PDF Pro/CV/xfa_logs/
        var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        var defaultLogDir = Path.Combine(appDataPath, "Welvitor", "PDF Pro", "CV", "xfa_logs");

        if (!Directory.Exists(defaultLogDir))
        {
            Directory.CreateDirectory(defaultLogDir);
        }

        return defaultLogDir;
    }

    /// <summary>
    /// Gets the log level from configuration file or environment variable, with fallback to Info
    /// </summary>
    private static LogEventLevel GetLogLevel()
    {
        // Check environment variable first (highest priority)
        var envLogLevel = Environment.GetEnvironmentVariable("WELVITOR_LOG_LEVEL");
        if (!string.IsNullOrEmpty(envLogLevel))
        {
            return ParseLogLevel(envLogLevel);
        }

        // Check configuration file
        var config = ConfigurationService.GetConfiguration();
        if (!string.IsNullOrEmpty(config.LogLevel))
        {
            return ParseLogLevel(config.LogLevel);
        }

        // Fall back to default: Information
        return LogEventLevel.Information;
    }

    /// <summary>
    /// Parses a log level string into a LogEventLevel enum
    /// </summary>
    private static LogEventLevel ParseLogLevel(string level)
    {
        // Matching ignores case, so "warning" works, but names such as "WARN" or "FATAL" fall back
        // to Information.
        return level?.ToUpperInvariant() switch
        {
            "TRACE" => LogEventLevel.Verbose,
            "DEBUG" => LogEventLevel.Debug,
            "INFO" => LogEventLevel.Information,
            "WARNING" => LogEventLevel.Warning,
            "ERROR" => LogEventLevel.Error,
            _ => LogEventLevel.Information // Default to Information for any invalid value
        };
    }

    /// <summary>
    /// Configures Serilog for file logging (and optional console based on settings)
    /// </summary>
    public static void ConfigureLogging()
    {
        var logLevel = GetLogLevel();
        var logDirectory = GetLogDirectory();
        // Both logger setups use this same path, and shared: true lets more than one writer open
        // the file.
        var logPath = Path.Combine(logDirectory, "caldatra-server.json");

        // The file sink accepts every level, so the level from GetLogLevel alone decides what is
        // written.
        var loggerConfig = new LoggerConfiguration()
            .MinimumLevel.Is(logLevel)
            .Enrich.FromLogContext()
            .WriteTo.File(
                new JsonFormatter(),
                logPath,
                restrictedToMinimumLevel: LogEventLevel.Verbose,
                fileSizeLimitBytes: 1_073_741_824, // 1 GB
                rollOnFileSizeLimit: true,
                shared: true,
                rollingInterval: RollingInterval.Day,
                retainedFileCountLimit: 7,
                buffered: false,
                encoding: null,
                hooks: null,
                levelSwitch: null);

        // Conditionally add Console output based on configuration
        var config = ConfigurationService.GetConfiguration();
        if (config.ShowServerConsole)
        {
            loggerConfig = loggerConfig.WriteTo.Console(
                outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}");
        }

        Log.Logger = loggerConfig.CreateLogger();

        // Route .NET Trace output to Serilog
        // Clear existing listeners to avoid duplicates
        Trace.Listeners.Clear();
        Trace.Listeners.Add(new SerilogTraceListener.SerilogTraceListener());

        // This line is written through the new logger, so it also lands in the log file.
        Log.Information($"Logging initialized. Level: {logLevel}, Log directory: {logDirectory}");
    }

    /// <summary>
    /// Adds SignalR log sink after the SignalR hub is initialized
    /// </summary>
    public static void AddSignalRLogSink(IHubContext<XfaHub> hubContext)
    {
        if (hubContext == null)
        {
            Log.Warning("Cannot add SignalR log sink: hubContext is null");
            return;
        }

        // Level and directory are read again here, so environment or config changes made since
        // start-up take effect.
        var logLevel = GetLogLevel();
        var logDirectory = GetLogDirectory();
        var logPath = Path.Combine(logDirectory, "caldatra-server.json");

        // Create filtered SignalR log sink
        // Only sends Warning and Error logs
        var loggerConfig = new LoggerConfiguration()
            .MinimumLevel.Is(logLevel)
            .Enrich.FromLogContext()
            .WriteTo.File(
                new JsonFormatter(),
                logPath,
                restrictedToMinimumLevel: LogEventLevel.Verbose,
                fileSizeLimitBytes: 1_073_741_824, // 1 GB
                rollOnFileSizeLimit: true,
                shared: true,
                rollingInterval: RollingInterval.Day,
                retainedFileCountLimit: 7,
                buffered: false,
                encoding: null,
                hooks: null,
                levelSwitch: null)
            .WriteTo.Logger(lc => lc
                .Filter.ByIncludingOnly(evt => evt.Level == LogEventLevel.Warning || evt.Level == LogEventLevel.Error)
                .WriteTo.Sink(new SignalRLogSink(hubContext), restrictedToMinimumLevel: LogEventLevel.Verbose));

        // Conditionally add Console output based on configuration
        var config = ConfigurationService.GetConfiguration();
        if (config.ShowServerConsole)
        {
            loggerConfig = loggerConfig.WriteTo.Console(
                outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}");
        }

        // Assigning Log.Logger replaces the logger built by ConfigureLogging, so the file sink and
        // the optional console sink are rebuilt here; without them this logger would write only to
        // clients.
        Log.Logger = loggerConfig.CreateLogger();

        Log.Information("SignalR log sink added successfully - server logs (Warning and Error only) will be broadcast to clients");
    }
}

/// <summary>
/// Custom Serilog sink that broadcasts logs via SignalR
/// </summary>
public class SignalRLogSink : Serilog.Core.ILogEventSink
{
    private readonly IHubContext<XfaHub> _hubContext;
    private readonly ITextFormatter _textFormatter;
    private DateTime _lastSentTime = DateTime.MinValue;
    private const int MIN_INTERVAL_MS = 100; // Throttle to max 10 messages per second

    /// <summary>
    /// Creates a new SignalR log sink
    /// </summary>
    public SignalRLogSink(IHubContext<XfaHub> hubContext, string? outputTemplate = null)
    {
        // A null hub context fails here at construction, not on the first log event.
        _hubContext = hubContext ?? throw new ArgumentNullException(nameof(hubContext));
        outputTemplate ??= "[SERVER {Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}";
        _textFormatter = new Serilog.Formatting.Display.MessageTemplateTextFormatter(outputTemplate);
    }

    /// <summary>
    /// Serilog may call Emit from several threads; _lastSentTime is read and written without a
    /// lock, so two events can both pass the throttle check.
    /// </summary>
    public void Emit(LogEvent logEvent)
    {
        if (logEvent == null) throw new ArgumentNullException(nameof(logEvent));

        // Throttle to avoid flooding
        var now = DateTime.UtcNow;
        // Events arriving within 100 ms of the last one sent are dropped, not queued; a burst of
        // five errors in 50 ms reaches clients as one message.
        if ((now - _lastSentTime).TotalMilliseconds < MIN_INTERVAL_MS)
            return;

        try
        {
            using var sw = new StringWriter();
            _textFormatter.Format(logEvent, sw);
            var message = sw.ToString();

            // The timestamp moves only after formatting succeeds, so a formatter failure does not
            // start a throttle window.
            _lastSentTime = now;

            // Send to all connected clients (don't await - fire and forget)
            _hubContext.Clients.All.SendAsync("ReceiveLog", new LogMessage
            {
                Message = message,
                Level = logEvent.Level.ToString(),
                Timestamp = logEvent.Timestamp.ToString("HH:mm:ss")
            });
        }
        catch
        {
            // Silently fail to avoid log spam - file logging already captured it
        }
    }
}

/// <summary>
/// SignalR log message structure
/// </summary>
public class LogMessage
{
    public string Message { get; set; } = string.Empty;
    public string Level { get; set; } = string.Empty;
    public string Timestamp { get; set; } = string.Empty;
}
