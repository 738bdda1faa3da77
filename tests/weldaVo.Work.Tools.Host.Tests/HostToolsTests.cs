/*
 * Tests the host session factory, the picker dialogs and the desktop connector against the local
 * server process from the shared "server" fixture. The fixture's environment variables supply the
 * OAuth2 credentials. Sessions come from WHostFactory and are checked against the server directly:
 * AuthStatus reads a token's state from /api, and Post creates documents with a raw WebClient.
 * Each picker test shows its modal dialog on its own STA thread through RunDialog. RunDialog waits
 * for the picker window, runs the given steps on that window's thread, and then returns the dialog
 * result or rethrows the picker's exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using weldaVo.iwForms;
using Xunit;

namespace weldaVo.Work.Tools.Host.Tests
{
    [Collection("server")]
    public class HostToolsTests
    {
        private readonly ServerFixture _server;

        public HostToolsTests(ServerFixture server)
        {
            _server = server;
        }

        private IWHostSession2 SignedIn()
        {
            // Connect signs in with the credentials from the environment variables. LastError is
            // used as the assertion message, so a failure shows the server's reason.
            var session = WHostFactory.CreateOAuth2Session3(_server.Url, "client-1");
            Assert.True(session.Connect(), session.LastError);
            return session;
        }

        [Fact]
        public void OAuth2SessionSignsInAndOut()
        {
            var session = SignedIn();
            string token = session.AuthToken;

            Assert.True(session.Connected);
            Assert.False(string.IsNullOrEmpty(token));
            Assert.Equal("JSMITH", session.UserId);
            Assert.Equal("ACTIVE", session.PreferredLibrary);
            Assert.Equal(_server.Url + "/work/api/v2/customers/1", session.CustomerRestEndPoint);

            // Disconnect also ends the token on the server, so AuthStatus then reports it as
            // unauthenticated.
            Assert.True(session.Disconnect());
            Assert.False(session.Connected);
            Assert.Equal("unauthenticated", AuthStatus(token));
        }

        [Fact]
        public void OAuth2SignInWithWrongPasswordFails()
        {
            // This overrides the password the fixture set, for this one sign-in. The finally block
            // puts "secret" back so later tests in the collection can still sign in.
            Environment.SetEnvironmentVariable("WELDAVO_REST_PASSWORD", "wrong");
            try
            {
                var session = WHostFactory.CreateOAuth2Session3(_server.Url, "client-1");
                Assert.False(session.Connect());
                // A wrong OAuth2 password is reported as 400, not 401.
                Assert.Equal(400, session.LastErrorCode);
                Assert.False(session.Connected);
            }
            finally
            {
                Environment.SetEnvironmentVariable("WELDAVO_REST_PASSWORD", "secret");
            }
        }

        [Fact]
        public void LegacySessionSignInIsRefused()
        {
            // A plain session from CreateSession is refused: Connect returns false and
            // LastErrorCode is 1.
            var session = WHostFactory.CreateSession(_server.Url);

            Assert.False(session.Connect());
            Assert.Equal(1, session.LastErrorCode);
            Assert.False(session.Connected);
        }

        [Fact]
        public void CacheableSessionIsSharedByCookie()
        {
            // A new GUID as the cookie keeps this cached session apart from any other test's
            // session.
            var cookie = Guid.NewGuid();
            var first = WHostFactory.CreateOAuth2CacheableSession3(cookie, _server.Url, "client-1");
            Assert.True(first.Connect(), first.LastError);

            // An empty cacheable session with the same cookie and client finds the running session
            // (IsRunning returns 1). It connects without a new sign-in and shares the first
            // session's token.
            var second = WHostFactory.CreateEmptyOAuth2CacheableSession(cookie, "client-1");
            Assert.Equal(1, ((IWSessionCache)second).IsRunning());
            Assert.True(second.Connect());
            Assert.Equal(first.AuthToken, second.AuthToken);

            // Terminate returns 0. After it, a new session with the same cookie finds nothing
            // running, and the server reports the shared token as unauthenticated.
            Assert.Equal(0, ((IWSessionCache)second).Terminate());
            Assert.Equal(0, ((IWSessionCache)WHostFactory.CreateEmptyOAuth2CacheableSession(cookie, "client-1")).IsRunning());
            Assert.Equal("unauthenticated", AuthStatus(first.AuthToken));
        }

        [Fact]
        public void FilePickerReturnsTheDocumentCreatedOnTheServer()
        {
            var session = SignedIn();
            // The document is created in folder ACTIVE!502 first, so the picker lists an item the
            // test knows by name.
            Post(session, session.CustomerRestEndPoint + "/libraries/ACTIVE/folders/ACTIVE!502/documents",
                "{\"doc_profile\":{\"name\":\"Board minutes\",\"extension\":\"docx\"}}");

            using (var picker = new WFilePicker3(session))
            {
                // The start is given as a database and the bare number 502, which matches folder
                // ACTIVE!502.
                picker.SetStartingLocation(new StartingLocationNode { Database = "ACTIVE", ID = "502" });
                Assert.Equal(DialogResult.OK, RunDialog(picker.ShowModal, f => Choose(f, "Board minutes")));
                Assert.Equal("Board minutes", picker.SelectedDocument.Name);
                Assert.Equal("ACTIVE", picker.SelectedDocument.Database);
            }
        }

        [Fact]
        public void LocationPickerReturnsTheChosenFolder()
        {
            using (var picker = new WLocationPicker2(SignedIn()))
            {
                // The steps run in order on one window: choose the library, open the workspace,
                // then choose the folder and press OK.
                var result = RunDialog(picker.ShowModal,
                    f => Choose(f, "ACTIVE"),
                    f => f.Navigate(f.Items.First(i => (string)i["name"] == "Acme lease")),
                    f => Choose(f, "Contracts"));

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("ACTIVE!501", picker.SelectedLocation.ID);
            }
        }

        [Fact]
        public void NewProfilePickerReturnsTheNameAndLocationGiven()
        {
            using (var picker = new WNewProfilePicker3(SignedIn()))
            {
                picker.SetStartingLocation("ACTIVE!501");
                // The picker splits the typed name "Minutes.docx" into the name Minutes and the
                // extension docx.
                var result = RunDialog(picker.ShowModal, f => { Find<TextBox>(f, "txtName").Text = "Minutes.docx"; Find<Button>(f, "btnOk").PerformClick(); });

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("Minutes", picker.NewDocument.Name);
                Assert.Equal("docx", picker.NewDocument.Extension);
                Assert.Equal("ACTIVE!501", picker.SaveLocation.ID);
            }
        }

        [Fact]
        public void NewVersionPickerReturnsTheNextVersionWithTheComment()
        {
            // Document 101 has versions 1 and 2, so the picker offers version 3. The text typed
            // into txtName ends up in the profile JSON.
            using (var picker = new WNewVersionPicker2(SignedIn(), "ACTIVE!101"))
            {
                var result = RunDialog(picker.ShowModal, f => { Find<TextBox>(f, "txtName").Text = "signed copy"; Find<Button>(f, "btnOk").PerformClick(); });

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(101, picker.NewVersion.DocumentNumber);
                Assert.Equal(3, picker.NewVersion.Version);
                Assert.Contains("signed copy", picker.NewVersion.ProfileAsJson);
            }
        }

        [Fact]
        public void PickerFactoryRefusesMixedSessions()
        {
            // One classic WHostSession and one empty session from CreateEmptySession2. Mixing the
            // two makes CreateFilePicker3 throw NotSupportedException.
            var servers = WHostFactory.CreatePickerServerList(new IWHostSession[] { new WHostSession(_server.Url), WHostFactory.CreateEmptySession2() });

            Assert.Throws<NotSupportedException>(() => WPickerFactory.CreateFilePicker3(servers));
        }

        [Fact]
        public void ConnectorIsNullWithoutTheDesktopHandler()
        {
            // With no iwl handler registered, CreateInstance returns null.
            Assert.Null(WWeldaVoWorkConnector.CreateInstance(WHostFactory.CreateEmptyOAuth2Session("client-1")));
        }

        [Fact]
        public void ConnectorIsCreatedForTheDesktopHandlerCommand()
        {
            // This builds an install with empty iwl.exe and iwcommands.dll files and an iwl open
            // command under ClassesRoot, which needs administrator rights. The files are empty, so
            // only their presence matters.
            string folder = Path.Combine(Path.GetTempPath(), "iwl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "iwl.exe"), "");
            File.WriteAllText(Path.Combine(folder, "iwcommands.dll"), "");
            using (var key = Registry.ClassesRoot.CreateSubKey(@"iwl\shell\open\command"))
                key.SetValue("", $"\"{Path.Combine(folder, "iwl.exe")}\" \"%IWL_COMMAND%\" \"%1\"");
            try
            {
                Assert.NotNull(WWeldaVoWorkConnector.CreateInstance(WHostFactory.CreateEmptyOAuth2Session("client-1")));
            }
            finally
            {
                // The handler key and the folder are removed in finally, so they go even when the
                // assertion fails.
                Registry.ClassesRoot.DeleteSubKeyTree("iwl");
                Directory.Delete(folder, true);
            }
        }

        private string AuthStatus(string token)
        {
            using (var client = new WebClient())
            {
                client.Headers["X-Auth-Token"] = token;
                // The token is sent in X-Auth-Token, and the reply's data.auth_status holds its
                // state.
                var reply = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(client.DownloadString(_server.Url + "/api"));
                return (string)((Dictionary<string, object>)reply["data"])["auth_status"];
            }
        }

        private static void Post(IWHostSession session, string url, string json)
        {
            using (var client = new WebClient())
            {
                client.Headers["X-Auth-Token"] = session.AuthToken;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // UploadString sends a POST by default.
                client.UploadString(url, json);
            }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search covers nested controls; indexing [0] throws if no control has this name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Choose(iwPickerForm form, string name)
        {
            var list = Find<ListBox>(form, "lstItems");
            list.ClearSelected();
            // The item is found by name in form.Items. If the name is missing, FindIndex gives -1
            // and SetSelected throws.
            list.SetSelected(form.Items.ToList().FindIndex(i => (string)i["name"] == name), true);
            Find<Button>(form, "btnOk").PerformClick();
        }

        /// <summary>
        /// Shows the picker on its own thread and acts on its window as a user would.
        /// </summary>
        private static DialogResult RunDialog(Func<DialogResult> show, params Action<iwPickerForm>[] steps)
        {
            // The thread lambda writes these two values; they are read only after Join.
            DialogResult result = DialogResult.None;
            Exception error = null;
            var thread = new Thread(() => { try { result = show(); } catch (Exception e) { error = e; } });
            // Windows Forms dialogs need an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            iwPickerForm form = null;
            // The loop polls every 100 ms for up to 30 seconds. It stops early if the dialog
            // thread ends, for example because show threw.
            var until = DateTime.Now.AddSeconds(30);
            while (form == null && thread.IsAlive && DateTime.Now < until)
            {
                Thread.Sleep(100);
                // The picker is ready once its Load has shown the first list and its path.
                form = Application.OpenForms.OfType<iwPickerForm>().FirstOrDefault(f => f.Visible && f.IsHandleCreated
                    && (string)f.Invoke(new Func<string>(() => Find<Label>(f, "lblPath").Text)) != "");
            }

            // If no window appeared, the steps are skipped and result keeps whatever the thread
            // set, or None.
            if (form != null)
            {
                foreach (var step in steps)
                    form.Invoke(new Action(() => step(form)));
                // The window is closed if the steps left it open, so ShowModal returns and Join
                // does not wait the full 30 seconds.
                if (form.Visible)
                    form.Invoke(new Action(form.Close));
            }
            // This waits at most 30 seconds for the dialog thread to end.
            thread.Join(30000);
            // An exception from the dialog thread is rethrown here, wrapped, with the original as
            // its inner exception.
            if (error != null)
                throw new Exception("picker failed", error);
            return result;
        }
    }
}
