/*
 * Signs in through the shared ServerFixture and drives each agent of the returned agency against
 * the server's data: workspaces, folders, users, email, settings, groups and trustees, forms and
 * search. Each test signs in anew, and the expected names and IDs are those the fixture's server
 * holds.
 */
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    [Collection("process state")]
    public class AgentTests
    {
        private readonly ServerFixture _server;

        public AgentTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void Workspaces_RecentSearchChildrenAndSecurity()
        {
            var agency = _server.SignIn("JSMITH", "secret");
            var workspaces = agency.WorkspaceAgent;

            var recent = workspaces.GetRecentWorkspaces("JSMITH");
            Assert.Equal("Acme lease", recent.Single().Name);

            // overflow reports whether more hits existed than the limit of 10; the same variable
            // is reused as the out argument of the children call below.
            var found = workspaces.SearchWorkspaces(true, new WRestQuery().Add("name", "acme"), 10, out bool overflow);
            Assert.Equal("ACTIVE!500", found.Single().ID);

            var children = workspaces.GetWorkspaceChildren("ACTIVE", "ACTIVE!500", 10, out overflow);
            // Names are sorted before comparing, so the order in which the server returns children
            // doesn't matter.
            Assert.Equal(new[] { "Contracts", "Mail" }, children.Cast<IWFolder>().Select(f => f.Name).OrderBy(n => n));
            Assert.False(overflow);

            // Security is asked for the workspace object returned by the recent list, not one
            // rebuilt from its ID.
            var security = workspaces.GetWorkspaceSecurity(recent.Single());
            Assert.Equal(WSecurityType.imView, security.DefaultSecurity);
            Assert.Equal("AJONES", security.ACLs.Single().id);
        }

        [Fact]
        public void Folders_ChildrenCreatePathAndSecurity()
        {
            var agency = _server.SignIn("JSMITH", "secret");
            var folders = agency.FolderAgent;

            var contracts = folders.GetFolder("ACTIVE", "ACTIVE!501");
            Assert.Equal("Contracts", contracts.Name);

            var created = folders.CreateDocumentFolder(contracts, "Signed");
            Assert.Equal("Signed", created.Name);

            // Called with an empty dictionary and two empty lists, with 50 as the cap, the listing
            // of Contracts must still include the folder created above.
            var children = agency.WorkspaceAgent.GetFolderChildren("ACTIVE", "ACTIVE!501", new Dictionary<string, object>(), 50, out bool overflow,
                new List<string>(), new List<string>());
            Assert.Contains(children, c => c.ID == created.ID);

            // The path runs from the workspace down to the folder itself, so a folder two levels
            // below the workspace gives three entries.
            var path = folders.GetFolderPath(created);
            Assert.Equal(new[] { "Acme lease", "Contracts", "Signed" }, path.Select(f => f.Name));

            Assert.Equal(WSecurityType.imPublic, folders.GetFolderSecurity(contracts).DefaultSecurity);
        }
    
        [Fact]
        public void Users_MeAndById()
        {
            var agency = _server.SignIn("JSMITH", "secret");

            Assert.Equal("jsmith@example.test", agency.UserAgent.GetLoginUser().email);
            Assert.Equal("Anna Jones", agency.UserAgent.GetUser("AJONES", "ACTIVE").full_name);
        }

        [Fact]
        public void Email_RecentAndMailboxSyncCandidates()
        {
            var agency = _server.SignIn("JSMITH", "secret");

            var recent = agency.EmailAgent.GetRecentEMails();
            Assert.Equal("ACTIVE!103.1", recent.Single().ID);

            // Null is passed for the two middle arguments; candidates are found by the mailbox
            // address and carry the message ID as well as the document ID.
            var candidates = agency.EmailAgent.GetMailboxSyncCandidates("ACTIVE", null, null, "jsmith@example.test", 10, out bool overflow);
            Assert.Equal("<m1@example.test>", candidates.Single().MsgId);
            Assert.Equal("ACTIVE!103.1", candidates.Single().ID);
            Assert.False(overflow);
        }

        [Fact]
        public void Settings_UserAppSettingRoundTripGridAndWebSettings()
        {
            var agency = _server.SignIn("JSMITH", "secret");
            var settings = agency.SettingAgent;

            settings.SetUserAppSetting("myapp", "JSMITH", new WAppSetting { ID = "color", Type = "string", Value = "green" });
            Assert.Equal("green", settings.GetUserAppSetting("myapp", "JSMITH", "color").Value);

            settings.SetUserAppSetting("web", "JSMITH", new WAppSetting { ID = "ui", Type = "json", Value = "{\"version\":3,\"license_accept\":true}" });
            // The JSON stored under "ui" is parsed into typed fields: version 3 becomes WebVersion
            // and license_accept becomes LisenceAccept.
            var web = (WWebSettings)settings.GetWebSettings("web", "ui");
            Assert.Equal(3, web.WebVersion);
            Assert.True(web.LisenceAccept);

            // Every list of the column set is given, with an empty array where this test wants no
            // columns, so only the document list is left to check.
            IWGridViewField[] none = new IWGridViewField[0];
            settings.UpdateConfiguredFields(new CWGridViewColumn
            {
                DocumentList = new IWGridViewField[] { new CWGridViewField(WSProfileAttributeID.WSP_DOC_NAME, "name"), new CWGridViewField(WSProfileAttributeID.WSP_DOC_AUTHOR, "author") },
                FolderList = none, EMailList = none, Custom1List = none, WorkspaceList = none, Workspace_ShortcutList = none, Document_ShortcutList = none
            }, "JSMITH");
            var grid = settings.GetGridColumnHeaders("JSMITH");
            Assert.Equal(new[] { "name", "author" }, grid.DocumentList.Select(f => f.Name));
        }

        [Fact]
        public void GroupsTrusteesAndSecurityPolicy()
        {
            var agency = _server.SignIn("JSMITH", "secret");

            // The call returns the members together with a total count; the IDs are sorted before
            // comparing.
            var (members, total) = agency.GroupAgent.GetGroupMembers("LEGAL", null);
            Assert.Equal(new[] { "AJONES", "JSMITH" }, members.Select(m => m.id).OrderBy(i => i));
            Assert.Equal(2, total);

            Assert.Contains(agency.TrusteeAgent.GetTrustees(null), t => t.id == "LEGAL");

            // The workspace is passed by ID alone through WObject.FromID, without loading its
            // profile first.
            var policy = agency.SecurityPolicyAgent.GetSecurityPolicy(WObject.FromID("ACTIVE!500"), null);
            Assert.Equal(WSecurityPolicyTypes.Restricted, policy.SecurityPolicyType);
            Assert.Equal("JSMITH", policy.AllowedUsers.Single().Id);
        }
    
        [Fact]
        public void Forms_VisibleFieldsAndCaptions()
        {
            var agency = _server.SignIn("JSMITH", "secret");
            // Sets the UI culture before the caption lookup so that the English caption "Title" is
            // the one expected.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

            Assert.Equal(new[] { WSProfileAttributeID.AUTHOR, WSProfileAttributeID.CUSTOM1 }, agency.FormAgent.GetDocumentVisibleFields("ACTIVE"));
            Assert.Equal("Title", agency.SettingAgent.GetProfileCaption(WSProfileAttributeID.imProfileDescription, "ACTIVE"));
        }

        [Fact]
        public void Search_DocumentsAndCustomTables()
        {
            var agency = _server.SignIn("JSMITH", "secret");

            // The dictionary maps a search field to its value, here a name fragment.
            var hits = agency.DocumentAgent.SearchDocuments("ACTIVE", new Dictionary<string, object> { { "name", "invoice" } }, 10, out bool overflow);
            Assert.Equal("ACTIVE!102.1", hits.Single().ID);

            // Custom table search is keyed by the custom attribute type plus a query text, here
            // the fragment "glob".
            var customs = agency.SearchAgent.SearchCustomProperty("ACTIVE", WCustomAttributType.CUSTOM1, new WRestQuery().Add("query", "glob"));
            Assert.Equal("Globex", customs.Single().Description);
        }
    }
}
