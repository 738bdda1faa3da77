/*
 * Turns each metric or exception into an anonymous object stamped with the current UTC time in
 * round-trip ("o") format and hands it to CloudLog.Append. The level field tells metric records
 * apart from exception records.
 */
using System;
using System.Collections.Generic;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Metrics channel: events and exceptions go as JSON lines into the same outbox as CloudLog.
    /// </summary>
    public static class PerformanceLogger
    {
        public static void TrackEvent(string eventName, string metricName, Dictionary<string, double> measurements, IReadOnlyDictionary<string, string> properties)
        {
            CloudLog.Append(new
            {
                timestamp = DateTime.UtcNow.ToString("o"),
                level = "Metric",
                eventName,
                metricName,
                measurements,
                properties
            });
        }

        public static void TrackException(Exception exception, string message, IReadOnlyDictionary<string, string> properties)
        {
            // The exception is stored as its ToString text, so its type, message and stack trace
            // travel as one string; a null exception gives null.
            CloudLog.Append(new
            {
                timestamp = DateTime.UtcNow.ToString("o"),
                level = "Exception",
                message,
                exception = exception?.ToString(),
                properties
            });
        }
    }
}
