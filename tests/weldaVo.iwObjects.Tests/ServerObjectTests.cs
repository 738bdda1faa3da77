using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using weldaVo.Utilities;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    [Collection("process state")]
    public class ServerObjectTests : RedirectedFolders
    {
        private readonly ServerFixture _server;

        public ServerObjectTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Sets the credentials in the same environment variables that ServerFixture.Client sets
        /// before its auto-login, then signs in; the assert fails the test at once unless the
        /// connection code is success.
        /// </summary>
        private WWeldaVoServer SignedIn()
        {
            Environment.SetEnvironmentVariable("WELDAVO_REST_USER", "JSMITH");
            Environment.SetEnvironmentVariable("WELDAVO_REST_PASSWORD", "secret");
            var server = new WWeldaVoServer("test") { Url = _server.Url };
            Assert.Equal((int)IWConnectionCode.SUCCESS, server.AutoLogin(out _, out _));
            return server;
        }

        [Fact]
        public void ServerConnectsListsDatabasesRefreshesLogsOutAndClones()
        {
            var server = SignedIn();

            Assert.True(server.Connected);
            Assert.True(server.IsReachable);
            Assert.Equal("JSMITH", server.LoginUserID);
            Assert.Contains("ACTIVE", server.Databases);
            Assert.True(server.RestAgency.SettingAgent.GetAppFeature().MailboxSync);
            Assert.False(server.RestAgency.SettingAgent.GetAppFeature().Forms);

            var token = server.Token;
            // An expiry a minute in the past makes Connected false without any call to the server;
            // ForceRefreshToken must then produce a different token and restore the connection.
            server.TokenExpiry = DateTime.Now.AddMinutes(-1);
            Assert.False(server.Connected);
            server.ForceRefreshToken();
            Assert.NotEqual(token, server.Token);
            Assert.True(server.Connected);

            // The clone keeps the URL but carries no token, so it would have to sign in on its
            // own.
            var clone = (WWeldaVoServer)server.Clone();
            Assert.Equal(server.Url, clone.Url);
            Assert.False(clone.TokenExists);

            server.Logout();
            Assert.False(server.Connected);
        }

        /// <summary>
        /// The files are seeded as the download service writes them under the configure folder.
        /// </summary>
        [Fact]
        public void ServerReadsItsConfigurationFiles()
        {
            // The UI culture is pinned to en-US so the caption lookup uses the 1033-prefixed file
            // written below, whatever the machine's language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            // No sign-in here: every value comes from files seeded under the configure folder,
            // which the base class has redirected into the temp folder.
            var server = new WWeldaVoServer("test") { Url = _server.Url };
            string folder = Path.Combine(SysWorkFolder.ConfigureFolder, "user\\" + server.Display_name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "imSysConfigs.json"), "{\"data\":{\"DefaultLibrary\":\"ACTIVE\"}}");
            File.WriteAllText(Path.Combine(folder, "1033.imCaptions.json"),
                "{\"data\":[{\"database\":\"ACTIVE\",\"id\":\"custom1\",\"label\":\"Client\",\"locale\":1033}]}");
            File.WriteAllText(Path.Combine(folder, "typeMapping.config"),
                "{\"data\":[{\"id\":\"WORD\",\"app_extension\":\"docx\",\"dms_extension\":\"docx\",\"database\":\"ACTIVE\"}]}");

            Assert.Equal("ACTIVE", server.SysConfigurations.ValueByName("DefaultLibrary"));
            Assert.Equal("Client", server.Captions.GetLabelByID("custom1"));
            // The lookup is given a leading dot and upper case while the mapping holds plain
            // lower-case docx, so the test passes only if the lookup tolerates both.
            Assert.Equal("WORD", server.TypesMapping.ItemByApp_Extension(".DOCX").ID);
        }
    
        [Fact]
        public void FolderReadsItsWorkspace()
        {
            var server = SignedIn();
            // The server is registered with the shared server manager only for this lookup and
            // removed in finally, so later tests start with an empty list.
            WServerMgr.Instance.AllServers.Add(server);
            try
            {
                var folder = server.RestAgency.FolderAgent.GetFolder("ACTIVE", "ACTIVE!501");

                Assert.Equal("Acme lease", folder.Workspace.Name);
            }
            finally
            {
                WServerMgr.Instance.AllServers.Clear();
            }
        }

        [Fact]
        public void AnalyticsTrackReachesSegmentWithTheAnonymousId()
        {
            var server = SignedIn();
            string folder = Path.Combine(SysWorkFolder.ConfigureFolder, "user\\" + server.Display_name);
            Directory.CreateDirectory(folder);
            // Analytics is switched on through the cached system configuration before Track is
            // called.
            File.WriteAllText(Path.Combine(folder, "imSysConfigs.json"), "{\"data\":{\"EnableAnalytics\":\"true\"}}");
            WServerMgr.Instance.AllServers.Add(server);
            try
            {
                var properties = new System.Collections.Generic.Dictionary<string, object> { { "documentId", "ACTIVE!101.2" } };

                Assert.True(server.RestAgency.AnalyticsAgent.Track("documentOpened", properties));

                // The last sent action must be the one Track just produced; its user ID must be
                // the anonymous ID derived from the login user, and the event's User ID property
                // must carry the same value.
                var sent = Segment.Client.SentActions.Last();
                Assert.Equal("track", sent.Type);
                Assert.Equal("documentOpened", sent.Event);
                Assert.Equal("ACTIVE!101.2", sent.Properties["documentId"]);
                Assert.Equal(WRestAnalyticsAgent.GetAnonymousID("JSMITH"), sent.UserId);
                Assert.Equal(sent.UserId, sent.Properties["User ID"]);
            }
            finally
            {
                WServerMgr.Instance.AllServers.Clear();
            }
        }
    }
}
