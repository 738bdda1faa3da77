/*
 * Appends timestamped, levelled lines to one shared file in the temp folder and skips any line
 * whose level is above MaxLevel. Log runs string.Format only when it is given arguments. LogStack
 * writes the calling method's name with its argument values. Both paths end in Write, which lets
 * one writer append at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Welvitor.OfficeAddin.Net.Common
{
    /// <summary>
    /// Writes the add-in's log lines to WelvitorOfficeAddin.log in the temp folder.
    /// </summary>
    public static class Logger
    {
        private static readonly object Sync = new object();

        public static Level MaxLevel = Level.Debug;

        public static string LogFile
        {
            get { return Path.Combine(Path.GetTempPath(), "WelvitorOfficeAddin.log"); }
        }

        public static void Log(Level level, string format, params object[] args)
        {
            // Higher values are less severe. With MaxLevel = Warning (3), Info (4) and Debug (6)
            // are skipped, and Error (1) is written.
            if (level > MaxLevel)
                return;
            // Without arguments the format text is written as it is, so braces in a plain message
            // do not make string.Format throw.
            string message = args == null || args.Length == 0 ? format : string.Format(format, args);
            Write(level, message);
        }

        public static void LogStack(params object[] args)
        {
            LogStack(Level.Verbose, args);
        }

        public static void LogStack(Level level, params object[] args)
        {
            if (level > MaxLevel)
                return;
            // Frame 1 is LogStack's caller. When that caller is the one-argument LogStack
            // overload, frame 2 holds the method that really asked for the log line.
            var method = new StackFrame(1).GetMethod();
            if (method != null && method.DeclaringType == typeof(Logger))
                method = new StackFrame(2).GetMethod();
            string name = method == null ? "?" : method.DeclaringType.Name + "." + method.Name;
            string values = args == null ? string.Empty : string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()));
            Write(level, name + "(" + values + ")");
        }

        private static void Write(Level level, string message)
        {
            try
            {
                lock (Sync)
                {
                    // The lock keeps lines from threads of this process from interleaving. An
                    // IOException, such as the file being held by another process, loses the line
                    // without a trace.
                    File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine));
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
