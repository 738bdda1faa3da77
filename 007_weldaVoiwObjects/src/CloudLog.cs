/*
 * Each level method goes through Write, which copies Properties under a lock and builds an entry
 * with a UTC timestamp, level, message, exception text and that copy. Write then hands the entry
 * to Append, which serialises it to single-line JSON and appends it to FilePath under a static
 * lock, creating the folder when needed. The Exception overloads always keep the local copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Cloud log channel: every entry is appended as one JSON line, with the shared Properties, to
    /// the outbox file at FilePath, from where it is shipped to the cloud log; keepLocalCopy also
    /// writes it to the local Log.
    /// </summary>
    public static class CloudLog
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// Write copies it while locking on the dictionary itself, so changes made under the same
        /// lock cannot overlap a copy.
        /// </summary>
        public static Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Read at each Append, so setting it redirects later entries.
        /// </summary>
        public static string FilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "weldaVo", "Work", "CloudLog", "cloudlog.jsonl");

        public static void Info(string message, bool keepLocalCopy = true) => Write("Info", message, null, keepLocalCopy);

        public static void Info(string message, Exception exception) => Write("Info", message, exception, true);

        public static void Warn(string message, bool keepLocalCopy = true) => Write("Warn", message, null, keepLocalCopy);

        public static void Warn(string message, Exception exception) => Write("Warn", message, exception, true);

        public static void Error(string message, bool keepLocalCopy = true) => Write("Error", message, null, keepLocalCopy);

        public static void Error(string message, Exception exception) => Write("Error", message, exception, true);

        public static void Fatal(string message, bool keepLocalCopy = true) => Write("Fatal", message, null, keepLocalCopy);

        public static void Fatal(string message, Exception exception) => Write("Fatal", message, exception, true);

        internal static void Append(object entry)
        {
            // Serialisation runs outside the lock; only folder creation and the append are
            // serialised.
            string line = JsonConvert.SerializeObject(entry, Formatting.None);
            lock (_lock)
            {
                // Creates any missing folders and does nothing when they already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.AppendAllText(FilePath, line + Environment.NewLine);
            }
        }

        private static void Write(string level, string message, Exception exception, bool keepLocalCopy)
        {
            Dictionary<string, string> properties;
            lock (Properties)
            {
                properties = new Dictionary<string, string>(Properties);
            }

            // An entry without an exception still has an exception field, written as JSON null
            // under Newtonsoft's default settings.
            Append(new
            {
                timestamp = DateTime.UtcNow.ToString("o"),
                level,
                message,
                exception = exception?.ToString(),
                properties
            });

            if (keepLocalCopy)
            {
                // Given the public overloads, only "Fatal" reaches the default case.
                switch (level)
                {
                    case "Info": Log.Info(message, exception); break;
                    case "Warn": Log.Warn(message, exception); break;
                    case "Error": Log.Error(message, exception); break;
                    default: Log.Fatal(message, exception); break;
                }
            }
        }
    }
}
