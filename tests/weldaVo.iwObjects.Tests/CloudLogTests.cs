/*
 * Redirects CloudLog to a JSON Lines file in a fresh temp directory and checks what the production
 * logger writes there. The constructor saves the original file path. Dispose puts that path back,
 * deletes the EnableCloudLogFiltering registry value under the client key and removes the temp
 * directory. Tests that expect entries set that value to 0 first; the local-server test leaves it
 * unset.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using weldaVo.Utilities;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    [Collection("process state")]
    public class CloudLogTests : IDisposable
    {
        private const string ClientKey = @"Software\weldaVo\Work\10.0\Client\";
        /// <summary>
        /// A new GUID folder per test instance keeps runs from reading each other's entries; only
        /// the logger creates the file itself.
        /// </summary>
        private readonly string _outbox = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "cloudlog.jsonl");
        private readonly string _filePath = CloudLog.FilePath;
        private readonly ServerFixture _server;

        public CloudLogTests(ServerFixture server)
        {
            _server = server;
            CloudLog.FilePath = _outbox;
        }

        public void Dispose()
        {
            CloudLog.FilePath = _filePath;
            RegistryHandler.DeleteStringValue(ClientKey, "EnableCloudLogFiltering");
            if (File.Exists(_outbox))
            {
                Directory.Delete(Path.GetDirectoryName(_outbox), true);
            }
        }

        /// <summary>
        /// Each line of the outbox is one JSON object, read in the order it was written.
        /// </summary>
        private JObject[] Entries() => File.ReadAllLines(_outbox).Select(JObject.Parse).ToArray();

        [Fact]
        public void InfoErrorAndMetricsLandInTheCloudLog()
        {
            RegistryHandler.SetDWORDValue(ClientKey, "EnableCloudLogFiltering", 0);

            WProdCloudLog.Info(null, "signed in", false);
            WProdCloudLog.Error(null, "upload failed", new InvalidOperationException("disk full"));
            WProdCloudLog.TrackPerformance(PerformanceMetric.FileOpenTime, 12.5);

            var entries = Entries();
            Assert.Equal(new[] { "Info", "Error", "Metric" }, entries.Select(e => (string)e["level"]));
            Assert.Equal("signed in", (string)entries[0]["message"]);
            Assert.Contains("disk full", (string)entries[1]["exception"]);
            Assert.Equal("webFileOpenTime", (string)entries[2]["eventName"]);
            Assert.Equal(12.5, (double)entries[2]["measurements"]["webFileOpenTime"]);
            Assert.NotNull(entries[2]["properties"]["Architecture"]);
        }

        [Fact]
        public void WrongPasswordFailsCountsAndLogsTheError()
        {
            RegistryHandler.SetDWORDValue(ClientKey, "EnableCloudLogFiltering", 0);
            Environment.SetEnvironmentVariable("WELDAVO_REST_USER", "JSMITH");
            Environment.SetEnvironmentVariable("WELDAVO_REST_PASSWORD", "wrong");
            var server = new WWeldaVoServer("test") { Url = _server.Url };

            // The first failed login returns FAIL with HTTP code 401. After two more failures, the
            // fourth attempt logs the "too many times" message, which becomes entry 3.
            Assert.Equal((int)IWConnectionCode.FAIL, server.AutoLogin(out int errorCode, out _));
            Assert.Equal(401, errorCode);
            server.AutoLogin(out _, out _);
            server.AutoLogin(out _, out _);
            Assert.Equal((int)IWConnectionCode.FAIL, server.AutoLogin(out _, out _));

            var messages = Entries().Select(e => (string)e["message"]).ToArray();
            Assert.StartsWith("The server auto-login has failed (AutoLogin), error code: 401", messages[0]);
            Assert.StartsWith("Attempt to login failed too many times, error code: 401", messages[3]);
        }

        [Fact]
        public void LocalServersLogOnlyLocallyByDefault()
        {
            // With a loopback URL and the last argument true, neither this entry nor the metric
            // reaches the cloud log while the registry value is unset.
            WProdCloudLog.Info("https://127.0.0.1:8443", "local only", true);
            WProdCloudLog.TrackPerformance(PerformanceMetric.FileOpenTime, 1);

            Assert.False(File.Exists(_outbox));
        }
    }
}
