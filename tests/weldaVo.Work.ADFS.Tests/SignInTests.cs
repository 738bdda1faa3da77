/*
 * Runs the sign-in agents and the broker against the local server process started by the shared
 * "server" collection fixture. Each test swaps the static factories for the credentials prompt and
 * the browser window with test classes, so no real window opens. The constructor and Dispose clear
 * the refresh token stored for the server URL, so one test's session never carries into the next.
 * SignedInAgent is the common path: it answers the prompt with fixed credentials and gets a
 * refresh token. The tests then exchange that token for application tokens, check those tokens
 * against the customer endpoint, and sign out.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using weldaVo.Utilities;
using Xunit;

namespace weldaVo.Work.ADFS.Tests
{
    /// <summary>
    /// The sign-in jobs against the server stand-in: explicit sign-in and application login,
    /// OAuth2 through the sign-in window, sign-out, and the broker's caller check.
    /// </summary>
    [Collection("server")]
    public class SignInTests : IDisposable
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// These are captured at construction so Dispose can put the real factories back. The
        /// factories are static hooks shared by every test in the process, so a replacement left in
        /// place would affect later tests.
        /// </summary>
        private readonly Func<string, IfWUserCredentialsForm> _originalForm = WUserCredentialsForm.CreateInstance;
        private readonly Func<string, IWorkBrowserView> _originalBrowser = WorkWebView2.CreateInstance;

        public SignInTests(ServerFixture server)
        {
            _server = server;
            // Clearing the saved refresh token first makes GetRefreshToken and GetAppToken start
            // with no session. Otherwise they could reuse a token that an earlier test saved.
            RefreshToken.Reset(server.Url);
        }

        public void Dispose()
        {
            // The factories are restored in Dispose and not at the end of each test, so they are
            // put back even when an assertion throws.
            WUserCredentialsForm.CreateInstance = _originalForm;
            WorkWebView2.CreateInstance = _originalBrowser;
            RefreshToken.Reset(_server.Url);
        }

        /// <summary>
        /// This is the endpoint GetRestApiInfo must report, and also the target of the UserMe
        /// checks.
        /// </summary>
        private string CustomerEndPoint => _server.Url + "/work/api/v2/customers/1";

        /// <summary>The user at the credentials prompt.</summary>
        private sealed class TypedCredentials : IfWUserCredentialsForm
        {
            private readonly string _user;
            private readonly string _password;
            private readonly DialogResult _result;
            /// <summary>
            /// The result defaults to OK; DialogResult.Cancel makes ShowForm act like a dismissed
            /// prompt. Password is null, so the agent can read the password only through
            /// PasswordToString.
            /// </summary>
            public TypedCredentials(string user, string password, DialogResult result = DialogResult.OK) { _user = user; _password = password; _result = result; }
            public string UserId { get; set; }
            public System.Security.SecureString Password => null;
            /// <summary>
            /// UserId is filled only when ShowForm runs, the way a real form fills it after the
            /// user types.
            /// </summary>
            public DialogResult ShowForm() { UserId = _user; return _result; }
            public string PasswordToString() => _password;
            public void Dispose() { }
        }

        private WLoginAgentBase SignedInAgent()
        {
            WUserCredentialsForm.CreateInstance = caption => new TypedCredentials("JSMITH", "secret");
            // The agent made for CommonLoginTypes.Virtual asks for credentials through the
            // WUserCredentialsForm factory that was set on the line above.
            var agent = WLoginAgentFactory.CreateAgent(CommonLoginTypes.Virtual);
            agent.HostUri = _server.Url;
            // If sign-in yields no refresh token, the test fails here, so later assertions never
            // run on an agent without a session.
            Assert.True(agent.GetRefreshToken());
            return agent;
        }

        [Fact]
        public void UserIdAndPassword_GiveAnAppTokenWithEndpointAndUser()
        {
            var agent = SignedInAgent();

            string token = agent.GetAppToken("signin-app", out DateTime expiry, out bool revoked);

            Assert.False(string.IsNullOrEmpty(token));
            Assert.False(revoked);
            Assert.True(expiry > DateTime.Now);
            // A separate RefreshToken for the same URL decodes the app token, and the endpoint and
            // user it carries can then be checked.
            var info = new RefreshToken(_server.Url);
            Assert.True(info.GetRestApiInfo(token, false, true));
            Assert.Equal(CustomerEndPoint, info.CustomerRestEndPoint);
            Assert.Equal("JSMITH", info.UserId);
            Assert.Equal("jsmith@example.test", info.UserEmail);
        }

        [Fact]
        public void WrongPasswordOrCancelledPrompt_FailsTheSignIn()
        {
            var agent = WLoginAgentFactory.CreateAgent(CommonLoginTypes.Virtual);
            agent.HostUri = _server.Url;

            // A wrong password reaches the server, so the failure is reported as 401 and
            // LoginCancelled stays false.
            WUserCredentialsForm.CreateInstance = caption => new TypedCredentials("JSMITH", "wrong");
            Assert.False(agent.GetRefreshToken());
            Assert.Equal(401, agent.LastErrorCode);
            Assert.False(agent.LoginCancelled);

            // ResetStatus clears the 401 and the flags left by the first attempt, so the cancel
            // check starts clean.
            agent.ResetStatus();
            WUserCredentialsForm.CreateInstance = caption => new TypedCredentials("JSMITH", "secret", DialogResult.Cancel);
            Assert.False(agent.GetRefreshToken());
            Assert.True(agent.LoginCancelled);
        }

        [Fact]
        public void RefusedRefreshToken_IsReportedRevoked()
        {
            var agent = WLoginAgentFactory.CreateAgent(CommonLoginTypes.Virtual);
            agent.HostUri = _server.Url;
            // This stores a refresh token the server does not know, so GetAppToken has a saved
            // session to try to exchange.
            new RefreshToken(_server.Url).Save("no-such-session", 3600);

            string token = agent.GetAppToken("revoked-app", out _, out bool revoked);

            // A refused exchange returns an empty string, not null. It also sets revoked and keeps
            // the server's 401.
            Assert.Equal(string.Empty, token);
            Assert.True(revoked);
            Assert.Equal(401, agent.LastErrorCode);
        }

        [Fact]
        public void SignOut_EndsTheAppSession_AndASecondSignOutStaysLocal()
        {
            var agent = SignedInAgent();
            string token = agent.GetAppToken("signout-app", out _, out _);
            // The token is shown to work before sign-out, so the later 401 can only come from
            // LogoutApp.
            Assert.Equal(200, WRestLogin.UserMe(CustomerEndPoint, token, out _, out _));

            agent.LogoutApp("signout-app", token);

            Assert.Equal(401, WRestLogin.UserMe(CustomerEndPoint, token, out _, out _));
            // A second ApplicationLogout for the ended session returns 202, not an error.
            Assert.Equal(202, WRestLogin.ApplicationLogout(_server.Url, "signout-app", token));
        }

        [Fact]
        public void OAuth2_WindowRedirectGivesRefreshToken_ThenAppTokenAndRevoke()
        {
            // The browser class signs in with the given credentials and completes the redirect, so
            // no WebView2 window is needed.
            WorkWebView2.CreateInstance = callerId => new BrowserStandIn("JSMITH", "secret");
            // The agent is created as Auto2, but after sign-in it reports OAuth2 as its login
            // type.
            var agent = WLoginAgentFactory.CreateAutoAgentWithIDs(CommonLoginTypes.Auto2, "client-1", null);
            agent.HostUri = _server.Url;

            Assert.True(agent.GetRefreshToken());
            Assert.Equal(CommonLoginTypes.OAuth2, agent.LoginType);

            string token = agent.GetAppToken("client-1", out DateTime expiry, out bool revoked);
            Assert.False(string.IsNullOrEmpty(token));
            Assert.True(expiry > DateTime.Now);
            Assert.Equal(200, WRestLogin.UserMe(CustomerEndPoint, token, out var me, out _));
            Assert.Equal("JSMITH", me.Data.Id);

            agent.LogoutApp("client-1", token);
            Assert.Equal(401, WRestLogin.UserMe(CustomerEndPoint, token, out _, out _));
        }

        [Fact]
        public void Broker_RefusesACallerWithoutTheAppCookie()
        {
            // The broker gets a cookie from RestoreString and this test process's id as the
            // client.
            var broker = new CommonLoginAuthenticator2
            {
                AppCookie = MiscUtility.RestoreString("APP_COOKIE_PLACEHOLDER"),
                ClientProcId = Process.GetCurrentProcess().Id,
                HostUri = _server.Url,
                LoginType = CommonLoginTypes.Virtual
            };

            // With this setup, ExecuteString returns null, LastErrorCode is 1 and no user ID is
            // set.
            Assert.Null(broker.ExecuteString("client-1"));
            Assert.Equal(1, broker.LastErrorCode);
            Assert.Equal(string.Empty, broker.UserId ?? string.Empty);

            // Sign-out through the broker ends with the same error code.
            broker.LogoutApplicationAsync("client-1", null, "some-token");
            Assert.Equal(1, broker.LastErrorCode);
        }
    }
}
