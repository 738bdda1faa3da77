// Stand-in for the SerilogTraceListener package (not served on NuGet): a TraceListener that writes
// System.Diagnostics.Trace output to the Serilog logger.
using System.Diagnostics;
using Serilog;
using Serilog.Events;

namespace SerilogTraceListener
{
    public class SerilogTraceListener : TraceListener
    {
        private readonly ILogger _logger;

        public SerilogTraceListener() : this(Log.Logger) { }

        public SerilogTraceListener(ILogger logger)
        {
            _logger = logger;
        }

        public override void Write(string message) => _logger.Debug("{TraceMessage}", message);

        public override void WriteLine(string message) => _logger.Debug("{TraceMessage}", message);

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            _logger.Write(Level(eventType), "{TraceSource}: {TraceMessage}", source, message);
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            _logger.Write(Level(eventType), "{TraceSource}: {TraceMessage}", source, args == null ? format : string.Format(format, args));
        }

        private static LogEventLevel Level(TraceEventType type) => type switch
        {
            TraceEventType.Critical => LogEventLevel.Fatal,
            TraceEventType.Error => LogEventLevel.Error,
            TraceEventType.Warning => LogEventLevel.Warning,
            TraceEventType.Information => LogEventLevel.Information,
            _ => LogEventLevel.Debug
        };
    }
}
