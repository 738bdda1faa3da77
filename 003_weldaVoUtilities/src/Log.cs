/*
 * Filters each call against a minimum level, formats one timestamped line and appends it to a
 * single file under a lock. Every public method checks the level first, and only then builds the
 * caller name from the compiler-supplied member name and file path. PublishException maps any
 * ExceptionType value onto one of the writing levels. A failed write never throws to the caller;
 * the line goes to the trace listeners instead.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Win32;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Writes the client's log lines to a text file, one line each:
    /// time, level, thread id, the calling member and the message.
    /// The level comes from the LogLevel value under KEY_CLIENT (ExceptionType numbers, 1 = Debug ... 5 = Fatal,
    /// 0 = off) and defaults to Information. The file is
    /// %LOCALAPPDATA%\weldaVo\Work\Logs\&lt;process name&gt;.log unless FilePath is set.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Serializes appends from all threads of this process so that lines do not interleave in
        /// the file.
        /// </summary>
        private static readonly object _sync = new object();

        /// <summary>
        /// Evaluated once, when the class is first used. Setting it redirects all later lines, and
        /// the folder is created on the next write.
        /// </summary>
        public static string FilePath { get; set; } = DefaultFilePath();

        /// <summary>
        /// Read from the registry once, when the class is first used. Later registry changes are
        /// not seen unless Level is set directly.
        /// </summary>
        public static ExceptionType Level { get; set; } = ReadLevel();

        public static bool IsDebugEnabled
        {
            get { return IsEnabled(ExceptionType.Debug); }
        }

        /// <summary>
        /// Debug lines with a verbosity above this are not written.
        /// </summary>
        public static int DebugVerbosity { get; set; } = 0;

        /// <summary>
        /// The compiler fills member and file, so callers pass only the message. A null message
        /// logs just "Enter ".
        /// </summary>
        public static void TraceEnter(object message = null, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            if (IsDebugEnabled)
                Write("TRACE", Caller(member, file), "Enter " + message);
        }

        public static void TraceExit(object message = null, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            if (IsDebugEnabled)
                Write("TRACE", Caller(member, file), "Exit " + message);
        }

        /// <summary>
        /// With the default DebugVerbosity of 0, only lines at verbosity 0 or below are written. A
        /// line passed with verbosity 2 needs DebugVerbosity raised to at least 2.
        /// </summary>
        public static void Debug(string message, int verbosity = 0, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            if (IsDebugEnabled && verbosity <= DebugVerbosity)
                Write("DEBUG", Caller(member, file), message);
        }

        public static void Debug(string message, Exception exception, int verbosity = 0, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            if (IsDebugEnabled && verbosity <= DebugVerbosity)
                Write("DEBUG", Caller(member, file), message, exception);
        }

        public static void Info(string message, Exception exception = null, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            if (IsEnabled(ExceptionType.Information))
                Write("INFO", Caller(member, file), message, exception);
        }

        public static void Warn(string message, Exception exception = null, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            if (IsEnabled(ExceptionType.Warnings))
                Write("WARN", Caller(member, file), message, exception);
        }

        public static void Error(string message, Exception exception = null, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            if (IsEnabled(ExceptionType.Errors))
                Write("ERROR", Caller(member, file), message, exception);
        }

        public static void Fatal(string message, Exception exception = null, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            if (IsEnabled(ExceptionType.Fatal))
                Write("FATAL", Caller(member, file), message, exception);
        }

        /// <summary>
        /// Logs an exception at the level its type names; the message may be a string or a string array.
        /// At Debug level the verbosity works as in Debug.
        /// </summary>
        public static void PublishException(ExceptionType type, Exception exception, object message = null, int verbosity = 0, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            ExceptionType level = LevelOf(type);
            // Nothing is written when the mapped level is None, when it is below the configured
            // level, or when it is Debug and the message is too verbose.
            if (level == ExceptionType.None || !IsEnabled(level) || (level == ExceptionType.Debug && verbosity > DebugVerbosity))
                return;

            // A string array becomes one text with a line break between items. Any other object
            // uses ToString, and a null message leaves only the bracketed type.
            string text = message is string[] lines ? string.Join(Environment.NewLine, lines) : message?.ToString();
            // The bracket keeps the type as it was passed, so an unlisted value still shows while
            // the line carries the ERROR level name.
            Write(LevelName(level), Caller(member, file), "[" + type + "] " + text, exception);
        }

        private static ExceptionType LevelOf(ExceptionType type)
        {
            switch (type)
            {
                case ExceptionType.None:
                case ExceptionType.Debug:
                case ExceptionType.Information:
                case ExceptionType.Warnings:
                case ExceptionType.Errors:
                case ExceptionType.Fatal:
                    return type;
                default:
                    // Any value outside the six named levels is written as an error.
                    return ExceptionType.Errors;
            }
        }

        private static string LevelName(ExceptionType level)
        {
            switch (level)
            {
                case ExceptionType.Debug: return "DEBUG";
                case ExceptionType.Information: return "INFO";
                case ExceptionType.Warnings: return "WARN";
                case ExceptionType.Fatal: return "FATAL";
                default: return "ERROR";
            }
        }

        private static bool IsEnabled(ExceptionType level)
        {
            // Enum order decides the outcome. Following the class comment's numbering, with Level
            // set to Warnings, Warnings, Errors and Fatal pass while Debug and Information do not.
            // Level None turns everything off.
            return Level != ExceptionType.None && level >= Level;
        }

        private static string Caller(string member, string file)
        {
            // Keeps only the source file name and the member. A file path ending in
            // Requesters\ApiRequester.cs with member Execute gives "ApiRequester.Execute".
            // Backslashes become slashes first so the name splits out on any platform.
            return Path.GetFileNameWithoutExtension(file?.Replace('\\', '/') ?? "") + "." + member;
        }

        private static void Write(string level, string caller, string message, Exception exception = null)
        {
            // Invariant culture keeps the timestamp format fixed whatever culture the thread uses.
            // The level is padded to five characters so that the messages line up.
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1,-5} [{2}] {3}: {4}",
                                        DateTime.Now, level, Thread.CurrentThread.ManagedThreadId, caller, message);
            // The exception's ToString, with its type, message and stack trace, follows on its own
            // lines.
            if (exception != null)
                line += Environment.NewLine + exception;

            // The lock covers both the folder creation and the append.
            lock (_sync)
            {
                try
                {
                    string dir = Path.GetDirectoryName(FilePath);
                    if (!string.IsNullOrEmpty(dir))
                        Directory.CreateDirectory(dir);
                    File.AppendAllText(FilePath, line + Environment.NewLine);
                }
                catch (Exception e)
                {
                    // Both the reason and the lost line go to Trace, so a logging failure never
                    // throws into the caller.
                    Trace.WriteLine("Log write failed: " + e.Message);
                    Trace.WriteLine(line);
                }
            }
        }

        private static string DefaultFilePath()
        {
            // Used as the file name when the process name cannot be read.
            string name = "weldaVo.Work";
            try
            {
                name = Process.GetCurrentProcess().ProcessName;
            }
            catch
            {
            }
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                "weldaVo", "Work", "Logs", name + ".log");
        }

        private static ExceptionType ReadLevel()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(WConstants.RegKey.KEY_CLIENT, false))
                {
                    object value = key?.GetValue(WConstants.RegKey.VALUE_LOGLEVEL);
                    // Accepts only whole numbers from 0 to Fatal. Anything else, a missing key or
                    // a registry error falls back to Information.
                    if (value != null && int.TryParse(value.ToString(), out int level) && level >= 0 && level <= (int)ExceptionType.Fatal)
                        return (ExceptionType)level;
                }
            }
            catch
            {
            }
            return ExceptionType.Information;
        }
    }
}
