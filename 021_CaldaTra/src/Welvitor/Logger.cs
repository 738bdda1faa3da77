/*
 * Appends one line per call to a log in the temp folder, stamped with local time to the
 * millisecond and the level name.
 */
using System;
using System.IO;

namespace Welvitor
{
    /// <summary>
    /// Appends timestamped lines to CaldaTra.log in the temp folder.
    /// </summary>
    public static class Logger
    {
        public enum Level
        {
            Info,
            Error
        }

        private static readonly object sync = new object();

        public static string LogFile => Path.Combine(Path.GetTempPath(), "CaldaTra.log");

        public static void Log(Level level, string message)
        {
            // Serialises writers within this process so that lines from different threads do not
            // interleave.
            lock (sync)
            {
                File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
            }
        }
    }
}
