/*
 * Forwards Serilog events to SignalR clients as ReceiveLog messages, formatting each with a
 * message template and dropping any event that arrives within 100 ms of the last one sent. An
 * event that carries a non-empty string ConnectionId property goes to that connection only. Any
 * other event goes to all clients.
 */
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;
using Serilog.Formatting.Display;
using Microsoft.AspNetCore.SignalR;
using System;
using System.IO;

namespace CaldaTra.Server
{
    public class SignalRLogSink : ILogEventSink
    {
        private readonly IHubContext<XfaHub> _hubContext;
        private readonly ITextFormatter _textFormatter;
        /// <summary>
        /// Shared by all events. It starts at MinValue, so the first event always passes the
        /// throttle.
        /// </summary>
        private DateTime _lastSentTime = DateTime.MinValue;
        private const int MIN_INTERVAL_MS = 100;

        public SignalRLogSink(IHubContext<XfaHub> hubContext, string? outputTemplate = null)
        {
            _hubContext = hubContext ?? throw new ArgumentNullException(nameof(hubContext));
            outputTemplate ??= "[SERVER {Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}";
            _textFormatter = new MessageTemplateTextFormatter(outputTemplate, null);
        }

        public void Emit(LogEvent logEvent)
        {
            if (logEvent is null) throw new ArgumentNullException(nameof(logEvent));

            // Throttle log messages
            var now = DateTime.UtcNow;
            // Example: after a send at 10.000 s, an event at 10.050 s is dropped, while one at
            // 10.100 s is not, because 100 is not below 100.
            if ((now - _lastSentTime).TotalMilliseconds < MIN_INTERVAL_MS)
                return;

            try
            {
                using var stringWriter = new StringWriter();
                _textFormatter.Format(logEvent, stringWriter);
                var logMessage = stringWriter.ToString();

                // Set only after formatting succeeds, so an event whose formatting throws does not
                // start a new throttle window.
                _lastSentTime = now;

                // Lines logged on behalf of a connection go to that connection only
                IClientProxy target = _hubContext.Clients.All;
                if (logEvent.Properties.TryGetValue("ConnectionId", out var connectionValue) &&
                    connectionValue is ScalarValue { Value: string connectionId } &&
                    !string.IsNullOrEmpty(connectionId))
                {
                    target = _hubContext.Clients.Client(connectionId);
                }

                // Send with MINIMAL data – no correlation IDs, no user info
                _ = target.SendAsync("ReceiveLog", new LogMessage
                {
                    Message = logMessage,
                    Level = logEvent.Level.ToString(),
                    Timestamp = logEvent.Timestamp.ToString("HH:mm:ss")
                });
            }
            catch { }
        }
    }
}
