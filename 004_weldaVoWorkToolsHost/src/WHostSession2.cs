/*
 * Signs a user in to one server by OAuth2 and keeps the resulting session state. Connect posts a
 * form to the token endpoint through RenewAuthToken. Only when that returns a non-empty access
 * token does ReadApi read the api operation to fill the user, customer, preferred library and REST
 * host fields. The token, its expiry, the server URL and the last error live in fields inherited
 * from WHostSessionBase, and PostForm and ReadApi write the last error code and text on failure.
 * Disconnect drops the refresh token and then lets the base class sign out, while SnapConnect
 * signs in again only when the base class finds no valid token.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using weldaVo.Work.Tools.Host.Requesters;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// OAuth2 session: signs in at {Url}/auth/oauth2/token (refresh grant when it holds a refresh
    /// token, else the password grant with the user's name and password: WELDAVO_REST_USER and
    /// WELDAVO_REST_PASSWORD where set, else asked in a dialog), then reads user, customer and
    /// preferred library from {Url}/api.
    /// </summary>
    public class WHostSession2 : WHostSessionBase, IWHostSession2, IWHttpSession
    {
        private const int REST_API_VERSION = 1;
        /// <summary>
        /// Paths relative to the server URL: PostForm joins the token and revoke paths as _url +
        /// "/" + operation, and OP_API goes to the ApiRequester.
        /// </summary>
        private const string OP_API = "api";
        private const string OP_TOKEN = "auth/oauth2/token";
        private const string OP_REVOKE = "auth/oauth2/revoke-token";

        /// <summary>
        /// When a derived class sets this, it overrides the base URI that RestBaseUri would
        /// otherwise build from _url.
        /// </summary>
        private string _restBaseUri;
        /// <summary>
        /// Holds the scheme, host and port of the first REST version URL in the api reply;
        /// RestHostUrl falls back to _url while this is null.
        /// </summary>
        private string _restHostUrl;

        /// <summary>
        /// Kept across Connect calls so that a later RenewAuthToken can use the refresh grant
        /// without asking for a password. It is cleared on Disconnect and whenever a token request
        /// fails.
        /// </summary>
        protected string RefreshToken { get; set; }

        /// <summary>
        /// With this constructor _url stays null, so Connect returns false unless GetServerUrl is
        /// overridden to supply a URL.
        /// </summary>
        public WHostSession2()
        {
        }

        public WHostSession2(string serverUrl)
        {
            // Relative or malformed URLs are rejected here, so Domain can later build new
            // Uri(_url) without a check.
            if (!Uri.IsWellFormedUriString(serverUrl, UriKind.Absolute))
            {
                throw new ArgumentOutOfRangeException("Bad formed Url");
            }

            _url = serverUrl.TrimEnd('/');
        }

        public string RegisteredClientID { get; set; }

        public string RegisteredExtensionID { get; set; }

        public string AuthToken
        {
            get { return _authToken; }
            set { _authToken = value; }
        }

        public DateTime AuthTokenExpiry
        {
            get { return _authTokenExpiry; }
            set { _authTokenExpiry = value; }
        }

        public string RestBaseUri
        {
            get
            {
                if (_restBaseUri != null) return _restBaseUri;
                if (string.IsNullOrEmpty(_url)) return null;
                return $"{_url.TrimEnd('/')}/api/v{REST_API_VERSION}/";
            }
            protected set { _restBaseUri = value; }
        }

        public string Domain
        {
            get { return string.IsNullOrEmpty(_url) ? null : new Uri(_url).Host; }
        }

        public string Url
        {
            get { return _url; }
        }

        public string RestHostUrl
        {
            get { return _restHostUrl ?? _url; }
            protected set { _restHostUrl = value; }
        }

        public string CustomerRestEndPoint { get; set; }

        public string WebUrlPrefix
        {
            get { return string.IsNullOrEmpty(RestHostUrl) ? null : RestHostUrl.TrimEnd('/') + "/work"; }
        }

        public string UserId { get; protected set; }

        public string UserName { get; protected set; }

        public string UserEmail { get; protected set; }

        public string CustomerId { get; protected set; }

        public string PreferredLibrary { get; protected set; }

        public int LastErrorCode
        {
            get { return _lastErrorCode; }
        }

        public string LastError
        {
            get { return _lastError; }
        }

        public bool Connect()
        {
            return OnConnect();
        }

        public bool Disconnect()
        {
            return OnDisconnect();
        }

        public bool Connected
        {
            // True for a non-empty token that has not expired. An expiry of DateTime.MinValue
            // means the server gave no lifetime, and such a token counts as valid.
            get { return IsConnected(); }
        }

        public bool SnapConnect()
        {
            // Keeps a still valid token and signs in again only when Connected is false.
            return OnSnapConnect();
        }

        protected override bool OnConnect()
        {
            Log.TraceEnter();
            // GetServerUrl is virtual, so a derived class may supply the URL; when it yields none,
            // no request is made.
            if (string.IsNullOrEmpty(GetServerUrl()))
            {
                Log.TraceExit("empty server url, operation cancelled");
                return false;
            }

            // ReadApi runs only after RenewAuthToken has succeeded, because && stops at the first
            // false.
            bool success = RenewAuthToken() && ReadApi();
            Log.TraceExit($"return: {success}");
            return success;
        }

        protected override bool OnDisconnect()
        {
            // Cleared before the base sign-out, so the next Connect uses the password grant even
            // when that sign-out fails.
            RefreshToken = null;
            return base.OnDisconnect();
        }

        /// <summary>
        /// A new access token, from the refresh token when there is one, else from the user's
        /// name and password.
        /// </summary>
        protected bool RenewAuthToken()
        {
            string body;
            if (!string.IsNullOrEmpty(RefreshToken))
            {
                // With a refresh token no credential is asked for. The token is URL-encoded
                // because the body is form-encoded.
                body = "grant_type=refresh_token&refresh_token=" + HttpUtility.UrlEncode(RefreshToken);
            }
            else
            {
                NetworkCredential credential = GetCredential();
                // A null credential means the dialog was cancelled. Error code 1 marks that case,
                // and no request is sent.
                if (credential == null)
                {
                    _lastErrorCode = 1;
                    _lastError = "sign-in cancelled";
                    return false;
                }
                body = "grant_type=password&username=" + HttpUtility.UrlEncode(credential.UserName)
                    + "&password=" + HttpUtility.UrlEncode(credential.Password);
            }
            // The client id is added to either grant, but only when one is registered.
            if (!string.IsNullOrEmpty(RegisteredClientID))
                body += "&client_id=" + HttpUtility.UrlEncode(RegisteredClientID);

            var reply = PostForm(OP_TOKEN, body);
            if (reply == null)
            {
                // PostForm has already stored the error for the non-200 reply. Dropping the
                // refresh token makes the next attempt ask for the password.
                RefreshToken = null;
                return false;
            }

            _authToken = reply["access_token"] as string;
            // A reply without refresh_token keeps the refresh token held before.
            RefreshToken = reply.ContainsKey("refresh_token") ? reply["refresh_token"] as string : RefreshToken;
            // expires_in counts seconds from now: 3600 sets the expiry one hour ahead of the local
            // clock. Without it the expiry is DateTime.MinValue, which IsConnected treats as never
            // expiring.
            _authTokenExpiry = reply.ContainsKey("expires_in") ? DateTime.Now.AddSeconds(Convert.ToDouble(reply["expires_in"])) : DateTime.MinValue;
            return !string.IsNullOrEmpty(_authToken);
        }

        /// <summary>
        /// Revokes the access token on the server and forgets it.
        /// </summary>
        protected void RevokeAuthToken()
        {
            if (string.IsNullOrEmpty(_authToken))
                return;

            // The revoke reply is not checked, so the token is forgotten locally whatever the
            // server answers.
            PostForm(OP_REVOKE, "access_token=" + HttpUtility.UrlEncode(_authToken));
            _authToken = null;
            _authTokenExpiry = DateTime.MinValue;
        }

        /// <summary>
        /// User, customer, preferred library and the REST endpoints of the signed-in session.
        /// </summary>
        protected bool ReadApi()
        {
            var api = CreateApiRequester();
            int code = api.Execute();
            if (code != 200 || !api.IsAuthenticated)
            {
                // A 200 reply that does not count as authenticated is reported as 401, so callers
                // see a sign-in failure; any other failing code is passed on unchanged.
                _lastErrorCode = code == 200 ? 401 : code;
                _lastError = api.ResponseAsJson;
                return false;
            }

            var user = api.User;
            UserId = user.ID;
            UserName = user["name"] as string;
            UserEmail = user["email"] as string;
            CustomerId = Convert.ToString(user["customer_id"]);
            PreferredLibrary = api.Data["preferred_library"] as string;

            var versions = api.Data["versions"] as System.Collections.IList;
            var restUrl = versions != null && versions.Count > 0 ? (versions[0] as Dictionary<string, object>)?["url"] as string : null;
            if (!string.IsNullOrEmpty(restUrl))
            {
                RestHostUrl = new Uri(restUrl).GetLeftPart(UriPartial.Authority);
                CustomerRestEndPoint = restUrl.TrimEnd('/') + "/customers/" + CustomerId;
            }

            // Success clears the last error.
            _lastErrorCode = 0;
            _lastError = string.Empty;
            return true;
        }

        protected virtual NetworkCredential GetCredential()
        {
            string user = Environment.GetEnvironmentVariable("WELDAVO_REST_USER");
            // When WELDAVO_REST_USER is set, no dialog is shown, and a missing
            // WELDAVO_REST_PASSWORD becomes an empty password.
            if (!string.IsNullOrEmpty(user))
                return new NetworkCredential(user, Environment.GetEnvironmentVariable("WELDAVO_REST_PASSWORD") ?? string.Empty);

            // Otherwise the modal sign-in dialog asks, and it returns null on Cancel.
            return WSignInForm.Ask(_url);
        }

        private Dictionary<string, object> PostForm(string operation, string body)
        {
            // The request is marked as needing no auth token, because these calls either obtain a
            // token or give one up.
            var request = new WHttpFormPostRequest { AuthTokenRequired = false };
            string json = string.Empty;
            request.Execute(_url.TrimEnd('/') + "/" + operation, body, ref json);
            if (request.LastReturnCode != 200)
            {
                _lastErrorCode = request.LastReturnCode;
                // The server's body is kept as the error text when there is one, else the message
                // of the request's exception.
                _lastError = string.IsNullOrEmpty(json) ? request.LastException?.Message : json;
                return null;
            }
            // A 200 reply is parsed as a JSON object of names to values.
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
        }

        protected override IWLogoffRequester CreateLogoffRequester()
        {
            return WLogoffRequester.CreateInstance(this);
        }

        protected override ApiRequester CreateApiRequester()
        {
            return new ApiRequester(this) {
                Operation = OP_API
            };
        }
    }
}
