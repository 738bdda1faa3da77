/*
 * Drives the REST client classes against the local server process that the shared "server"
 * collection fixture starts with seeded data. Login and GetWithToken call the session endpoints
 * with plain request objects. The other tests take a connector from the fixture's SignIn, attach
 * it to each resource object through Connector, and then call Get, Post, Put or Delete. The
 * expected IDs, names, orders and counts come from the seed data. One test writes registry keys
 * and a temporary folder and removes them in finally. Another uses an account whose second request
 * is refused with 429.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using weldaVo.IWInterfaces;
using weldaVo.Work.RestServices;
using Xunit;

namespace weldaVo.Work.RestServices.Tests
{
    [Collection("server")]
    public class RestServicesTests
    {
        private readonly ServerFixture _server;

        public RestServicesTests(ServerFixture server)
        {
            _server = server;
        }

        private static string Login(string url, string user, string password, out int code)
        {
            // The token is not required here because the login call is what produces it; the token
            // is read from AuthToken after Execute.
            var request = new WHttpPutRequest { AuthTokenRequired = false };
            string response = string.Empty;
            // The body is the user_id and password pair serialized as one JSON object.
            request.Execute(url + "/api/v1/session/login",
                WRestJsonConvert.ToJsonString(new Dictionary<string, string> { { "user_id", user }, { "password", password } }), ref response);
            // The status code is returned even when login fails; AuthToken is then null, as the
            // wrong-password check below asserts.
            code = request.LastReturnCode;
            return request.AuthToken;
        }

        private static int GetWithToken(string url, string token, out string response)
        {
            var request = new WHttpGetRequest { AuthToken = token, Domain = new Uri(url).Host };
            response = string.Empty;
            request.Execute(url, ref response);
            return request.LastReturnCode;
        }

        [Fact]
        public void SessionSignsInWithCookieTokenAndSignsOut()
        {
            string token = Login(_server.Url, "JSMITH", "secret", out int code);
            Assert.Equal(200, code);
            Assert.False(string.IsNullOrEmpty(token));

            string libraries = _server.Url + "/work/api/v2/customers/1/libraries/ACTIVE/classes";
            Assert.Equal(200, GetWithToken(libraries, token, out string body));
            Assert.Contains("\"DOC\"", body);

            // Logout is a GET carrying the token. After it, the same token gets 401 on the
            // libraries call, which shows the server ended the session.
            Assert.Equal(200, GetWithToken(_server.Url + "/api/v1/session/logout", token, out _));
            Assert.Equal(401, GetWithToken(libraries, token, out _));

            Assert.Null(Login(_server.Url, "JSMITH", "wrong", out code));
            Assert.Equal(401, code);
        }

        [Fact]
        public void LibraryListsDocumentClassesSubclassesAndTypes()
        {
            var connector = _server.SignIn("JSMITH", "secret");

            var classes = new WRestDocumentClass("ACTIVE") { Connector = connector }.Get();
            // Assert.Equal on sequences compares order too, so the classes must arrive as DOC and
            // then E-MAIL.
            Assert.Equal(new[] { "DOC", "E-MAIL" }, classes.Results.Select(c => c.Id));
            var subclasses = new WRestDocumentSubClass("ACTIVE", "DOC") { Connector = connector }.Get();
            Assert.Equal("MEMO", subclasses.Results.Single().Id);
            var types = new WRestDocumentTypes("ACTIVE") { Connector = connector }.Get();
            Assert.Equal("WORD", types.Items.Single().ID);
        }

        [Fact]
        public void DocumentsAreFoundAndTheirVersionsLockAndSecurityRead()
        {
            var connector = _server.SignIn("JSMITH", "secret");

            var hits = new WRestSearchDocuments("ACTIVE") { Connector = connector }
                .Post(new WRestSearchDocuments.PostData { searchFilters = new Dictionary<string, object> { { "name", "lease" } } }, out bool overflow);
            Assert.False(overflow);
            // Single fails the test if no hit, or more than one hit, has this name.
            var lease = hits.Single(d => d.Name == "Lease agreement");
            // IDs read as library!number.version: ACTIVE!101.2 is version 2 of document 101. The
            // later checks on versions 1, 2 and 3 rely on this.
            Assert.Equal("ACTIVE!101.2", lease.Id);

            var versions = new WRestDocumentVersions("ACTIVE", lease.Id) { Connector = connector }.Get();
            Assert.Equal(new long[] { 1, 2 }, versions.Items.Select(v => v.Version));

            var docLock = new WRestDocumentLock("ACTIVE", lease.Id) { Connector = connector };
            // The lock is posted with a local path and a comment, and returns 200 on success.
            Assert.Equal(200, docLock.Post(@"C:\work\lease.docx", "editing"));
            // Asking for the latest version of ACTIVE!101 gives ACTIVE!101.2, the version just
            // locked.
            Assert.Equal(lease.Id, new WRestDocumentVersionLatest("ACTIVE", "ACTIVE!101") { Connector = connector }.Get().Data.Id);
            // The lock shows on the last listed version, as checked out by the user who locked it.
            var locked = new WRestDocumentVersions("ACTIVE", lease.Id) { Connector = connector }.Get().Items.Last();
            Assert.True(locked.IsCheckedOut);
            Assert.Equal("JSMITH", locked.InUseBy);

            var other = _server.SignIn("AJONES", "pw2");
            // While the first lock holds, a second user's lock gets 423. Delete on the original
            // lock object then releases it with 200.
            Assert.Equal(423, new WRestDocumentLock("ACTIVE", lease.Id) { Connector = other }.Post(@"C:\other.docx"));
            Assert.Equal(200, docLock.Delete());

            var security = new WRestDocumentSecurity("ACTIVE", lease.Id) { Connector = connector }.Get();
            Assert.Equal("private", security.DefaultSecurity);
            Assert.Equal("AJONES", security.Items.Single().Id);

            // "third draft" is 11 characters, so the new version's Size below should be 11.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "third draft");
            var added = new WRestDocumentVersions("ACTIVE", lease.Id) { Connector = connector }.Post(
                new WRestRequestContracts.CompactNewVersionUploadProfile { DocProfile = new WRestRequestContracts.CompactDocProfile { Comment = "third" } }, file);
            File.Delete(file);
            // The upload becomes version 3, after the seeded versions 1 and 2.
            Assert.Equal("ACTIVE!101.3", added.Profile.Id);
            Assert.Equal(11, added.Profile.Size);
        }

        [Fact]
        public void FoldersListChildrenAndRecentItems()
        {
            var connector = _server.SignIn("JSMITH", "secret");

            // An empty PostData lists the folder's children with no filter; overflow is not
            // checked here.
            var children = new WRestFolderChildren("ACTIVE", "ACTIVE!501") { Connector = connector }
                .Post(new WRestFolderChildren.PostData(), out bool overflow);
            // The subfolder ACTIVE!502 comes before the document, and the assertion checks that
            // order.
            Assert.Equal(new[] { "ACTIVE!502", "ACTIVE!101.2" }, children.Data.Select(c => c.Id));

            var workspaces = new WRestRecentWorkspaces { Connector = connector }.Get();
            Assert.Equal("Acme lease", workspaces.Recent.Results.Single().Name);
            // The argument selects the kind of recent folder: 1 lists the mail folder and 0 lists
            // the document folder.
            var mailFolders = new WRestRecentFolders(1) { Connector = connector }.Get();
            Assert.Equal("Mail", mailFolders.Results.Single().Name);
            var docFolders = new WRestRecentFolders(0) { Connector = connector }.Get();
            Assert.Equal("Contracts", docFolders.Results.Single().Name);
            var mails = new WRestRecentEMails { Connector = connector }.Get();
            Assert.Equal("ACTIVE!103.1", mails.Results.Items.Single().Id);
        }

        [Fact]
        public void UsersTrusteesAndGroupMembersAreRead()
        {
            var connector = _server.SignIn("JSMITH", "secret");

            Assert.Equal("John Smith", new WRestUserMe("ACTIVE") { Connector = connector }.Get().Item.FullName);
            // The seed holds exactly three users.
            Assert.Equal(3, new WRestUsers("ACTIVE") { Connector = connector }.Get().Items.Length);
            var trustees = new WRestTrustees("ACTIVE") { Connector = connector }.Get().Trustees;
            Assert.Equal("group", trustees.Single(t => t.Id == "LEGAL").WsType);
            var members = new WRestGroupMembers("ACTIVE", "LEGAL") { Connector = connector }.Get();
            // Members are compared in order, so the server must return them in seed order.
            Assert.Equal(new[] { "JSMITH", "AJONES" }, members.Items.Select(u => u.UserId));
        }

        /// <summary>
        /// A minimal IWAppSetting that the test can fill and pass to Put.
        /// </summary>
        private class AppSetting : IWAppSetting
        {
            public DateTime EditDate { get; set; }
            public string ID { get; set; }
            public string Type { get; set; }
            public string Value { get; set; }
        }

        [Fact]
        public void UserSettingIsStoredAndReadBackAndSecurityPolicyRead()
        {
            var connector = _server.SignIn("JSMITH", "secret");

            var settings = new WRestUserAppSetting("work-desktop", "JSMITH") { Connector = connector };
            // Before Put the setting does not exist: Get returns null and LastReturnCode is 404.
            Assert.Null(settings.Get("columns"));
            Assert.Equal(404, settings.LastReturnCode);
            settings.Put(new AppSetting { ID = "columns", Type = "string", Value = "name,author" });
            // A new Get after Put reads the stored value back from the server.
            Assert.Equal("name,author", settings.Get("columns").Setting.Value);

            var policy = new WRestSecurityPolicy("ACTIVE") { Connector = connector }.Get();
            Assert.Equal("allow", policy.SecurityPolicy.SecurityPolicyType);
            Assert.Equal("JSMITH", policy.SecurityPolicy.AllowList.Single().Id);
        }

        [Fact]
        public void DriveConnectorReadsInstallAndLocalRestSettingsFromRegistry()
        {
            // GUID suffixes make the folder and the uninstall key unique for each run, so anything
            // left from an earlier run cannot match.
            string installDir = Path.Combine(Path.GetTempPath(), "drive-install-" + Guid.NewGuid().ToString("N"));
            string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DriveTest" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(installDir);
            // The Registry64 view writes to the 64-bit hive whatever the test process bitness.
            // Writing under LocalMachine needs administrator rights.
            using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var key = hklm.CreateSubKey(uninstallKey))
            {
                key.SetValue("DisplayName", "weldaVo Drive");
                key.SetValue("InstallLocation", installDir);
            }
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\weldaVo\Drive"))
            {
                // The stored URL has leading and trailing spaces; the assertion below expects
                // LocalRestUrl without them.
                key.SetValue("local_rest_url", " http://127.0.0.1:7001/ ");
                key.SetValue("local_rest_api_token", "drive-token");
            }
            try
            {
                var drive = WRestDriveConnector.CreateInstance();
                Assert.True(drive.IsDriveInstalled);
                Assert.Equal("http://127.0.0.1:7001/", drive.LocalRestUrl);
                Assert.Equal("drive-token", drive.LocalApiToken);

                // After the install folder is deleted, the same instance reports false. So
                // IsDriveInstalled checks the folder when it is read, not once at creation.
                Directory.Delete(installDir);
                Assert.False(drive.IsDriveInstalled);
            }
            finally
            {
                // Cleanup runs in finally, so the keys are removed even when an assertion fails.
                // The false argument means a missing key raises no error.
                using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    hklm.DeleteSubKeyTree(uninstallKey, false);
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\weldaVo\Drive", false);
            }
        }

        [Fact]
        public void RateLimitedReplyReportsResetSeconds()
        {
            // This account is the seeded one that the server limits after a single request.
            var connector = _server.SignIn("BUSY", "pw3");

            var first = new WRestDocumentClass("ACTIVE") { Connector = connector };
            Assert.NotNull(first.Get());
            var second = new WRestDocumentClass("ACTIVE") { Connector = connector };
            // The second request in the window gets 429, and Get returns null.
            Assert.Null(second.Get());
            Assert.Equal(429, second.LastReturnCode);
            // XRateLimit carries the seconds until the limit resets, expected between 1 and 60.
            Assert.InRange(second.XRateLimit, 1, 60);
        }
    }
}
