using System;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// This class is a wrapper around the weldaVo.Utilities.CloudLog and weldaVo.Utilities.Log classes.
    /// It logs to Cloud Log when cloud logging is allowed for the server, and to the local Log otherwise.
    /// </summary>
    public static class WProdCloudLog
    {
        /// <summary>
        /// These keys are shared by CloudLog.Properties and the per-event performance properties,
        /// so both channels report the same property names.
        /// </summary>
        private const string CUSTOM_PROPERTY_CUSTOMER_ID = "CustomerId";
        private const string CUSTOM_PROPERTY_EMAIL_DOMAIN = "EmailDomain";
        private const string CUSTOM_PROPERTY_ARCHITECTURE = "Architecture";

        /// <summary>
        /// Sends Info message to Azure with Debug backup.
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="keepLocalCopy">whether to keep a local copy of the information</param>
        public static void Info(string url, string message, bool keepLocalCopy = true)
        {
            // The early return sends each message to only one sink: the cloud log when allowed,
            // otherwise the local Log. Any local copy on the cloud path depends only on
            // keepLocalCopy.
            if (IsCloudLoggingAllowed(url))
            {
                // This is refreshed before every cloud message so customer and domain follow the
                // current preferred server. Entries are overwritten but never removed, so a value
                // set while connected stays after a disconnect.
                SetupProperties();
                CloudLog.Info(message, keepLocalCopy);
                return;
            }

            Log.Info(message);
        }

        /// <summary>
        /// Adds Info message to Azure with message text and exception. 
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="exception">exception to be logged</param>
        public static void Info(string url, string message, Exception exception)
        {
            if (IsCloudLoggingAllowed(url))
            {
                SetupProperties();
                CloudLog.Info(message, exception);
                return;
            }

            Log.Info(message, exception);
        }

        /// <summary>
        /// Sends Info message to Azure with Debug backup.
        /// </summary>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="keepLocalCopy">whether to keep a local copy of the information</param>
        public static void Info(string message, bool keepLocalCopy = true)
        {
            // The overloads without a url use the preferred server's url. That url is null when
            // there is no preferred server or it is not an IWConnector, and IsCloudLoggingAllowed
            // still decides what happens then.
            Info(PreferredServerUrl, message, keepLocalCopy);
        }

        /// <summary>
        /// Adds Info message to Azure with message text and exception. 
        /// </summary>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="exception">exception to be logged</param>
        public static void Info(string message, Exception exception)
        {
            Info(PreferredServerUrl, message, exception);
        }

        /// <summary>
        /// Sends Warn message to Azure with Debug backup.
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="keepLocalCopy">whether to keep a local copy of the information</param>
        public static void Warn(string url, string message, bool keepLocalCopy = true)
        {
            if (IsCloudLoggingAllowed(url))
            {
                SetupProperties();
                CloudLog.Warn(message, keepLocalCopy);
                return;
            }

            Log.Warn(message);
        }

        /// <summary>
        /// Adds Warn message to Azure with message text and exception. 
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="exception">exception to be logged</param>
        public static void Warn(string url, string message, Exception exception)
        {
            if (IsCloudLoggingAllowed(url))
            {
                SetupProperties();
                CloudLog.Warn(message, exception);
                return;
            }

            Log.Warn(message, exception);
        }

        /// <summary>
        /// Sends Warn message to Azure with Debug backup.
        /// </summary>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="keepLocalCopy">whether to keep a local copy of the information</param>
        public static void Warn(string message, bool keepLocalCopy = true)
        {
            Warn(PreferredServerUrl, message, keepLocalCopy);
        }

        /// <summary>
        /// Adds Warn message to Azure with message text and exception. 
        /// </summary>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="exception">exception to be logged</param>
        public static void Warn(string message, Exception exception)
        {
            Warn(PreferredServerUrl, message, exception);
        }

        /// <summary>
        /// Sends Error message to Azure with Debug backup.
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="keepLocalCopy">whether to keep a local copy of the information</param>
        public static void Error(string url, string message, bool keepLocalCopy = true)
        {
            if (IsCloudLoggingAllowed(url))
            {
                SetupProperties();
                CloudLog.Error(message, keepLocalCopy);
                return;
            }

            Log.Error(message);
        }

        /// <summary>
        /// Adds Error message to Azure with message text and exception. 
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="exception">exception to be logged</param>
        public static void Error(string url, string message, Exception exception)
        {
            if (IsCloudLoggingAllowed(url))
            {
                SetupProperties();
                CloudLog.Error(message, exception);
                return;
            }

            Log.Error(message, exception);
        }

        /// <summary>
        /// Sends Error message to Azure with Debug backup.
        /// </summary>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="keepLocalCopy">whether to keep a local copy of the information</param>
        public static void Error(string message, bool keepLocalCopy = true)
        {
            Error(PreferredServerUrl, message, keepLocalCopy);
        }

        /// <summary>
        /// Adds Error message to Azure with message text and exception. 
        /// </summary>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="exception">exception to be logged</param>
        public static void Error(string message, Exception exception)
        {
            Error(PreferredServerUrl, message, exception);
        }

        /// <summary>
        /// Sends Fatal message to Azure with Debug backup.
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="keepLocalCopy">whether to keep a local copy of the information</param>
        public static void Fatal(string url, string message, bool keepLocalCopy = true)
        {
            if (IsCloudLoggingAllowed(url))
            {
                SetupProperties();
                CloudLog.Fatal(message, keepLocalCopy);
                return;
            }

            Log.Fatal(message);
        }

        /// <summary>
        /// Adds Fatal message to Azure with message text and exception. 
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="exception">exception to be logged</param>
        public static void Fatal(string url, string message, Exception exception)
        {
            if (IsCloudLoggingAllowed(url))
            {
                SetupProperties();
                CloudLog.Fatal(message, exception);
                return;
            }

            Log.Fatal(message, exception);
        }

        /// <summary>
        /// Sends Fatal message to Azure with Debug backup.
        /// </summary>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="keepLocalCopy">whether to keep a local copy of the information</param>
        public static void Fatal(string message, bool keepLocalCopy = true)
        {
            Fatal(PreferredServerUrl, message, keepLocalCopy);
        }

        /// <summary>
        /// Adds Fatal message to Azure with message text and exception. 
        /// </summary>
        /// <param name="message">the message that is to be sent to the cloud</param>
        /// <param name="exception">exception to be logged</param>
        public static void Fatal(string message, Exception exception)
        {
            Fatal(PreferredServerUrl, message, exception);
        }

        /// <summary>
        /// Sends exception message to Azure with Debug backup.
        /// </summary>
        /// <param name="url">url of the preferred connector, could be null for production environments (if opt out in place)</param>
        /// <param name="logType">exception type</param>
        /// <param name="exception">the exception object</param>
        /// <param name="message">the messageto be logged can be either an string object or a string array</param>
        public static void PublishException(string url, ExceptionType logType, Exception exception, object message)
        {
            // Unlike Info/Warn/Error/Fatal, the local log is always written here, and the cloud
            // copy is added when allowed. If the cloud tracking or the local write throws, the
            // exception is logged locally at Debug level instead of logType, so it can appear
            // twice.
            try
            {
                if (IsCloudLoggingAllowed(url))
                {
                    PerformanceLogger.TrackException(exception, message != null ? message.ToString() : null, SetupPerformanceProperties());
                }

                Log.PublishException(logType, exception, message);
            }
            catch
            {
                Log.PublishException(ExceptionType.Debug, exception, message);
            }
        }

        /// <summary>
        /// Sends exception message to Azure with Debug backup.
        /// </summary>
        /// <param name="logType">exception type</param>
        /// <param name="exception">the exception object</param>
        /// <param name="message">the messageto be logged can be either an string object or a string array</param>
        public static void PublishException(ExceptionType logType, Exception exception, object message)
        {
            // This also covers failures while reading the preferred server url.
            try
            {
                PublishException(PreferredServerUrl, logType, exception, message);
            }
            catch (Exception)
            {
                Log.PublishException(ExceptionType.Debug, exception, message);
            }
        }

        /// <summary>
        /// Tracks a work agent event.
        /// </summary>
        /// <param name="nType">Event type.</param>
        public static void TrackEvent(EventType nType)
        {
            // The parameter is DateTime?, so default here is null and no eventTimeStamp property
            // is sent. The telemetry then carries only the send time.
            TrackEventInternal(nType, default);
        }

        /// <summary>
        /// Tracks a work agent event time.
        /// </summary>
        /// <param name="nType">Event type.</param>
        /// <param name="dtEventDateTime">Date and time of event (for example, the actual date that a restart or shutdown occurred.)</param>
        public static void TrackEvent(EventType nType, DateTime dtEventDateTime)
        {
            // Even default(DateTime) becomes a non-null value here and is sent as a timestamp.
            TrackEventInternal(nType, dtEventDateTime);
        }

        /// <summary>
        /// Tracks the performance for a given metric.
        /// </summary>
        /// <param name="nType">Performance metric type</param>
        /// <param name="dblMeasurement">Measurement.</param>
        public static void TrackPerformance(PerformanceMetric nType, double dblMeasurement)
        {
            // For ApplicationStartupTime the event name is "startupTime" and the metric name is
            // "%APPNAME%startupTime". With ProcessName "Host" the measurement key becomes
            // "HoststartupTime".
            string sEventName = GetEventNameFromType(nType);
            string sMetricName = GetMetricNameFromType(nType);
            string sPerformanceMetric = GetCustomMetricNameFromMetricName(sMetricName);

            // The measurement key already has the placeholder replaced, while sMetricName is
            // replaced later in the private overload.
            TrackPerformance(PreferredServerUrl, sEventName, sMetricName, new Dictionary<string, double> { { sPerformanceMetric, dblMeasurement } }, default(Dictionary<string, string>));
        }

        /// <summary>
        /// Tracks the performance for given metrics.
        /// </summary>
        /// <param name="nType">Performance metric type</param>
        /// <param name="dblMeasurement">Dictionary that maps performance metric name to its measurement.</param>
        public static void TrackPerformance(PerformanceMetric nType, Dictionary<string, double> dblMeasurement)
        {
            // The caller's measurement keys are sent as given, with no %APPNAME% substitution.
            string sEventName = GetEventNameFromType(nType);
            string sMetricName = GetMetricNameFromType(nType);
            
            TrackPerformance(PreferredServerUrl, sEventName, sMetricName, dblMeasurement, default(Dictionary<string, string>));
        }

        /// <summary>
        /// Tracks timestamp of an event.
        /// If the Date/Time is null, the default is the time recorded at client message send.
        /// </summary>
        private static void TrackEventInternal(EventType nType, DateTime? dtEventDateTime)
        {
            try
            {
                Dictionary<string, string>  dctProperties = null;

                if (dtEventDateTime != null)
                {
                    // Converted to UTC and written in round-trip "o" format, ending in "Z".
                    dctProperties = new Dictionary<string, string>
                    {
                        { "eventTimeStamp", dtEventDateTime.Value.ToSafeUniversalTime().ToZuluTime() }
                    };
                }

                string sEventName = GetEventNameFromType(nType);
                string sMetricName = GetMetricNameFromType(nType);

                // Events are recorded as a measurement of 1 under the metric name.
                TrackPerformance(PreferredServerUrl, sEventName, sMetricName, 1, dctProperties);
            }
            catch 
            {
                // note: we don't want the caller to be affected by any performance logging anomalies
            }
        }

        private static void TrackPerformance(string sServerUrl, string sEventName, string sMetricName, double dblMeasurement, IReadOnlyDictionary<string, string> dictProperties)
        {
            // The measurement key is the metric name as passed, before the %APPNAME% substitution
            // the callee applies to the metric name itself.
            TrackPerformance(sServerUrl, sEventName, sMetricName, new Dictionary<string, double> { { sMetricName, dblMeasurement } }, dictProperties);
        }

        private static void TrackPerformance(string sServerUrl, string sEventName, string sMetricName, Dictionary<string, double> dblMeasurement, IReadOnlyDictionary<string, string> dictProperties)
        {
            // Telemetry failures never reach the caller.
            try
            {
                // Types with no mapping yield null names, and those calls are dropped without any
                // log entry.
                if (IsCloudLoggingAllowed(sServerUrl) && !string.IsNullOrEmpty(sEventName) && !string.IsNullOrEmpty(sMetricName))
                {
                    var defaultCustomProperties = SetupPerformanceProperties();

                    // Replace magic string with application name
                    if (sMetricName.StartsWith("%APPNAME%"))
                    {
                        sMetricName = sMetricName.Replace("%APPNAME%", ProcessName);
                    }

                    // if custom properties is passed, merge with default custom properties
                    var mergedProperties = dictProperties != null
                        ? defaultCustomProperties.Concat(dictProperties).ToDictionary(kvp => kvp.Key, kvp => kvp.Value, StringComparer.OrdinalIgnoreCase)
                        : defaultCustomProperties;

                    PerformanceLogger.TrackEvent(
                        sEventName,
                        sMetricName,
                        dblMeasurement,
                        mergedProperties
                    );
                }
            }
            catch
            {
                // no fallback
            }
        }

        /// <summary>
        /// Only startup time has an event name that differs from its metric name. Every other
        /// metric uses the metric name for both.
        /// </summary>
        private static string GetEventNameFromType(PerformanceMetric nMetricType)
        {
            switch (nMetricType)
            {
                case PerformanceMetric.ApplicationStartupTime: return "startupTime";
                default: return GetMetricNameFromType(nMetricType);
            }
        }

        /// <summary>
        /// Only shutdown has a distinct event name. Every other event type uses its metric name for
        /// both.
        /// </summary>
        private static string GetEventNameFromType(EventType nEventType)
        {
            switch (nEventType)
            {
                case EventType.ApplicationShutdown: return "appShutdown";
                default: return GetMetricNameFromType(nEventType);
            }
        }

        private static string GetMetricNameFromType(PerformanceMetric nMetricType)
        {
            switch (nMetricType)
            {
                case PerformanceMetric.ApplicationStartupTime: return "%APPNAME%startupTime";
                case PerformanceMetric.FileOpenTime: return "webFileOpenTime";
                case PerformanceMetric.WorkPaneLoadTime: return "workPaneLoadTime";
                case PerformanceMetric.MBS: return "MBSshutDown";
                default: return null;
            }
        }
        
        private static string GetCustomMetricNameFromMetricName(string sMetricName)
        {
            if (sMetricName?.StartsWith("%APPNAME%") == true)
            {
                return sMetricName.Replace("%APPNAME%", ProcessName);
            }

            return sMetricName;
        }

        private static string GetMetricNameFromType(EventType nEventType)
        {
            switch (nEventType)
            {
                case EventType.WorkAgentRestart: return "workAgentRestart";
                case EventType.ApplicationShutdown: return "%APPNAME%shutdown";
                default: return null;
            }
        }

        private static bool IsCloudLoggingAllowed(string url)
        {
            // Cloud logging is on for production servers. Elsewhere it is on only when
            // EnableCloudLogFiltering is 0; the value defaults to 1 when absent, so non-production
            // servers log locally by default.
            return WClientEnvironment.IsProductionServer(url) || RegistryHandler.GetDWORDValue(@"Software\weldaVo\Work\10.0\Client\", @"EnableCloudLogFiltering", 1) == 0;
        }

        private static string GetDomainFromEmail(string email)
        {
            try
            {
                // MailAddress throws on a null, empty or malformed address, and the domain then
                // becomes an empty string. Host is the part after the '@'.
                return new System.Net.Mail.MailAddress(email).Host;
            }
            catch (Exception exception)
            {
                Log.Debug("Catched and ignored an exception", exception, 0);
                return string.Empty;
            }
        }

        private static void SetupProperties()
        {
            if (WGlobals.ServerManager.PreferredServer?.Connected == true)
            {
                // CloudLog.Properties is shared static state, so every later cloud message carries
                // these values.
                CloudLog.Properties[CUSTOM_PROPERTY_CUSTOMER_ID] = WGlobals.ServerManager.PreferredServer.CustomerID;
            }

            if (WGlobals.ServerManager.PreferredServer?.LoginUser != null)
            {
                string sEmail = WGlobals.ServerManager.PreferredServer.LoginUser.email;
                CloudLog.Properties[CUSTOM_PROPERTY_EMAIL_DOMAIN] = GetDomainFromEmail(sEmail);
            }

            CloudLog.Properties[CUSTOM_PROPERTY_ARCHITECTURE] = weldaVo.Utilities.IWorkRuntimeInformation.ProcessArchitecture;
        }

        /// <summary>
        /// This builds a fresh dictionary on each call rather than touching CloudLog.Properties, so
        /// performance events don't share state.
        /// </summary>
        private static IReadOnlyDictionary<string, string> SetupPerformanceProperties()
        {
            var dictDefaultCustomProperties = new Dictionary<string, string>();

            if (WGlobals.ServerManager.PreferredServer?.Connected == true)
            {
                dictDefaultCustomProperties[CUSTOM_PROPERTY_CUSTOMER_ID] = WGlobals.ServerManager.PreferredServer.CustomerID;
            }

            if (WGlobals.ServerManager.PreferredServer?.LoginUser != null)
            {
                string sEmail = WGlobals.ServerManager.PreferredServer.LoginUser?.email;
                dictDefaultCustomProperties[CUSTOM_PROPERTY_EMAIL_DOMAIN] = GetDomainFromEmail(sEmail);
            }

            dictDefaultCustomProperties[CUSTOM_PROPERTY_ARCHITECTURE] = weldaVo.Utilities.IWorkRuntimeInformation.ProcessArchitecture;

            return dictDefaultCustomProperties;
        }

        /// <summary>
        /// This is null when there is no preferred server or it is not an IWConnector.
        /// </summary>
        private static string PreferredServerUrl => (WGlobals.ServerManager.PreferredServer as IWConnector)?.Url;

        /// <summary>
        /// Read once when the type initializes, so it reflects the process that loaded this class.
        /// </summary>
        private static string ProcessName { get; set; } = ProcessInfo.CurrentProcessInfo.ExeName;
    }

    public static class DateConversionMethods
    {
        /// <summary>
        /// Checks the kind of date time and accordingly converts to UTC only if the datetime kind is <see cref="DateTimeKind.Local" />
        /// </summary>
        /// <param name="dtDateTime"></param>
        /// <returns></returns>
        public static DateTime ToSafeUniversalTime(this DateTime dtDateTime)
        {
            // Unspecified values keep their ticks and are relabeled as UTC. ToUniversalTime would
            // treat them as local time and shift them.
            if (dtDateTime.Kind == DateTimeKind.Unspecified)
            {
                // Un-specified date is treated as an UTC date
                return new DateTime(dtDateTime.Ticks, DateTimeKind.Utc);
            }

            // Either local or UTC, convert to universal time (an UTC date stays as it is)
            return dtDateTime.ToUniversalTime();
        }

        public static string ToZuluTime(this DateTime dtDateTime)
        {
            // The "o" format is round-trippable and carries the kind: UTC values end in "Z", local
            // values carry an offset.
            return dtDateTime.ToString("o");
        }
    }
}
