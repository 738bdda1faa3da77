using System;
using weldaVo.Utilities;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Sign-in log: writes through the shared log; debug lines also when the ADFS "DebugLog" value
    /// is set. A host may hand in an ILogCallback to receive the lines as well.
    /// </summary>
    public static class Logger
    {
        public static ILogCallback Callback { get; set; }

        public static bool IsDebugEnabled
        {
            get
            {
                return Log.IsDebugEnabled ||
                    WLoginOptions.ReadValue(WConstants.Registry.KEY_ADFS, WConstants.Registry.VALUE_DEBUGLOG, 0) != 0;
            }
        }

        public static void LogMessage(string message, string method = null)
        {
            string line = Format(message, method);
            Log.Info(line);
            Callback?.PrintLog(LogLevels.Info, line);
        }

        public static void Debug(object message, string method = null)
        {
            if (!IsDebugEnabled)
                return;

            string line = Format(message?.ToString(), method);
            Log.Info(line);
            Callback?.PrintLog(LogLevels.Debug, line);
        }

        private static string Format(string message, string method)
        {
            return string.IsNullOrEmpty(method) ? "[ADFS] " + message : $"[ADFS] {method}: {message}";
        }
    }
}
