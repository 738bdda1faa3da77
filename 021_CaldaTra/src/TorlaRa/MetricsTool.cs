/*
 * Writes each usage event to the shared log as an info line that names the event and whether it
 * succeeded.
 */
using Welvitor;

namespace TorlaRa
{
    /// <summary>
    /// Records usage events in the log.
    /// </summary>
    public static class MetricsTool
    {
        public enum MetricsStatus
        {
            success,
            error
        }

        public static void RecordMetricsEvent(string eventName, MetricsStatus status)
        {
            Logger.Log(Logger.Level.Info, $"Metrics event {eventName}: {status}");
        }
    }
}
