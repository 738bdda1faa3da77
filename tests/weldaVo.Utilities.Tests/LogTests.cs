/*
 * Points the static Log at a fresh file in its own temp folder for each test. Dispose restores the
 * previous path and level and deletes the folder, so level changes don't leak into other tests.
 */
using System;
using System.IO;
using Xunit;

namespace weldaVo.Utilities.Tests
{
    public class LogTests : IDisposable
    {
        private readonly string _oldPath = Log.FilePath;
        private readonly ExceptionType _oldLevel = Log.Level;
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own folder under a new GUID
        /// name.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "wv-log-" + Guid.NewGuid().ToString("N"), "client.log");

        public LogTests()
        {
            Log.FilePath = _file;
        }

        public void Dispose()
        {
            Log.FilePath = _oldPath;
            Log.Level = _oldLevel;
            Directory.Delete(Path.GetDirectoryName(_file), true);
        }

        [Fact]
        public void Log_WritesLevelCallerMessageAndExceptionToItsFile()
        {
            Log.Level = ExceptionType.Debug;

            Log.Warn("disk almost full");
            Log.PublishException(ExceptionType.DATA_PROCESSING, new InvalidOperationException("bad data"), new[] { "first", "second" });

            string text = File.ReadAllText(_file);
            Assert.Contains("WARN  [", text);
            // The caller's class and method name prefix the message text.
            Assert.Contains("LogTests.Log_WritesLevelCallerMessageAndExceptionToItsFile: disk almost full", text);
            Assert.Contains("ERROR [", text);
            // PublishException writes the category in brackets and joins its message parts with
            // new lines, followed by the exception's type and message.
            Assert.Contains("[DATA_PROCESSING] first" + Environment.NewLine + "second", text);
            Assert.Contains("System.InvalidOperationException: bad data", text);
        }

        [Fact]
        public void Log_LeavesOutLinesBelowItsLevel()
        {
            // At the Warnings level, trace, debug and info lines are dropped and IsDebugEnabled is
            // false, while errors still reach the file.
            Log.Level = ExceptionType.Warnings;

            Log.TraceEnter();
            Log.Debug("debug line", 0);
            Log.Info("info line");
            Log.Error("error line");

            Assert.False(Log.IsDebugEnabled);
            string text = File.ReadAllText(_file);
            Assert.DoesNotContain("debug line", text);
            Assert.DoesNotContain("info line", text);
            Assert.Contains("error line", text);
        }
    }
}
