/*
 * Holds a connection to a server's REST API. It logs in through a login authenticator, keeps the
 * returned token and its expiry, and then looks up the logged-in user ID. Connect, Disconnect and
 * SnapConnect forward to hooks of WHostSessionBase. This class supplies OnConnect and the logoff
 * and API requesters that the base class obtains through its factory methods. The REST base path
 * is derived from the stored URL and the fixed API version.
 */
using System;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.ADFS;
using weldaVo.Work.Tools.Host.Requesters;

namespace weldaVo.Work.Tools.Host {
    public class WHostSession : WHostSessionBase, IWHostSession, IWHttpSession {
        private const int REST_API_VERSION = 1;
        private const string OP_API = "api";

        public WHostSession() {
        }

        /// <summary>
        /// Only this constructor validates a URL; the parameterless one leaves Url null until a
        /// connect succeeds.
        /// </summary>
        public WHostSession(string serverUrl) {
            if (!Uri.IsWellFormedUriString(serverUrl, UriKind.Absolute)) {
                throw new ArgumentOutOfRangeException("Bad formed Url");
            }

            Url = serverUrl;
        }

        public string AuthToken {
            get { return _authToken; }
            set { _authToken = value; }
        }

        public DateTime AuthTokenExpiry {
            get { return _authTokenExpiry; }
            set { _authTokenExpiry = value; }
        }

        public string RestBaseUri {
            get {
                if (string.IsNullOrEmpty(Url)) return null;

                // Trailing slashes are trimmed before the path is appended, so a URL with one or
                // more trailing slashes and the same URL without them both end in /api/v1/.
                return $"{Url.TrimEnd('/')}/api/v{RestApiVersion}/";
            }
        }

        public string Domain {
            get {
                if (string.IsNullOrEmpty(Url)) return null;
                // Returns only the host name, without scheme, port or path.
                return new Uri(Url).Host;
            }
        }

        public string UserId { get; private set; }

        public string Url {
            get { return _url; }
            private set { _url = value; }
        }

        public int RestApiVersion {
            get { return REST_API_VERSION; }
        }

        public int LastErrorCode {
            get { return _lastErrorCode; }
            private set { _lastErrorCode = value; }
        }

        public string LastError {
            get { return _lastError; }
            private set { _lastError = value; }
        }

        public bool Connect() {
            return OnConnect();
        }

        public bool Disconnect() {
            return OnDisconnect();
        }

        public bool Connected {
            get { return IsConnected(); }
        }

        public bool SnapConnect() {
            return OnSnapConnect();
        }

        protected override bool OnConnect() {
            Log.TraceEnter();

            var success = false;
            // GetServerUrl belongs to the base class. An empty result ends the attempt before any
            // login work, and the last error fields are left untouched.
            var serverUrl = GetServerUrl();

            if (string.IsNullOrEmpty(serverUrl)) {
                Log.TraceExit("empty server url, operation cancelled");
                return false;
            }

            Log.Debug($"connect to server: {serverUrl}");

            ICommonLoginAuthenticator loginAuthenticator = new CommonLoginAuthenticator2();
            loginAuthenticator.AppCookie = MiscUtility.RestoreString("APP_COOKIE_PLACEHOLDER");
            loginAuthenticator.AppID = string.Empty;
            loginAuthenticator.ClientProcId = System.Diagnostics.Process.GetCurrentProcess().Id;
            loginAuthenticator.HostUri = serverUrl;
            loginAuthenticator.LoginType = CommonLoginTypes.EWSO;
            loginAuthenticator.RestApiVersion = RestApiVersion;
            loginAuthenticator.TimeOut = (int)TimeSpan.FromSeconds(60).TotalSeconds;

            var authToken = loginAuthenticator.Execute();
            // The error code and message are copied after every login attempt, including a
            // successful one, so they always describe the latest attempt.
            LastErrorCode = (int)loginAuthenticator.LastErrorCode;
            LastError = loginAuthenticator.LastError;

            // On a blank token nothing else changes: Url, AuthToken and UserId keep their earlier
            // values and false is returned.
            if (!string.IsNullOrWhiteSpace(authToken)) {
                Url = serverUrl;
                AuthToken = authToken;
                AuthTokenExpiry = loginAuthenticator.TokenExpiry;
                // The URL and token are stored before the user requester is built from this
                // session, so the user lookup runs against the new login.
                var getUserRequester = WUserRequester.CreateInstance(this);
                UserId = getUserRequester.GetLoginUserId();
                success = true;
            }

            Log.TraceExit($"return: {success}");

            return success;
        }

        protected override IWLogoffRequester CreateLogoffRequester() {
            return WLogoffRequester.CreateInstance(this);
        }

        protected override ApiRequester CreateApiRequester() {
            return new ApiRequester(this) {
                Operation = OP_API
            };
        }
    }
}
