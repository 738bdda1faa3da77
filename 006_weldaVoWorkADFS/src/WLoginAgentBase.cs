/*
 * Holds the state and shared flow for the login agents: host, timeout, silent-login flag and
 * client process name, plus the last error and a cancelled flag. GetRefreshToken and SilentAuth
 * first check the host's cached refresh token and fall through to the subclass's abstract
 * GetRefreshToken or to SilentAuth(RefreshToken) only when IsExpired reports it expired under the
 * 60-second margin. The access-token helpers read and remove entries in the same per-host token
 * object, and GetAppToken and LogoutApp call the REST login service for one application. Most of
 * these methods throw InvalidOperationException while HostUri is empty.
 */
using System;
using System.Net;
using System.Web;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Resources;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using weldaVo.Work.ADFS.Properties;
using weldaVo.iwObjects;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.iwRestServices;

namespace weldaVo.Work.ADFS
{
    //  Common login agent base
    internal abstract class WLoginAgentBase
    {
        /// <summary>
        /// Seconds of slack before the real expiry at which a token already counts as unusable;
        /// GetExistingAccessToken rejects a token with 45 seconds left.
        /// </summary>
        public const int TokenExpirationMarginInSeconds = 60;

        /// <summary>
        /// Receives the host's RefreshToken after the cache check found it expired and returns true
        /// once it has refreshed it; the internal overload calls this only after that check.
        /// </summary>
        protected abstract bool GetRefreshToken(RefreshToken rtoken);

        protected CommonLoginTypes _loginType;
        protected string _hostUri;
        protected long _timeout;
        protected bool _silentLogin;
        protected string _clientProcName;

        /// <summary>
        /// Setting the host runs OnSetHostUri after storing the value; the setter itself does not
        /// validate it.
        /// </summary>
        internal string HostUri
        {
            get
            {
                return _hostUri;
            }
            set
            {
                _hostUri = value;
                OnSetHostUri(value);
            }
        }

        internal long TimeOut
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
                OnSetTimeOut(value);
            }
        }

        internal bool SilentLogin
        {
            get
            {
                return _silentLogin;
            }
            set
            {
                _silentLogin = value;
                OnSetSilentLogin(value);
            }
        }

        internal string ClientProcName
        {
            get
            {
                return _clientProcName;
            }
            set
            {
                _clientProcName = value;
                OnSetClientProcName(value);
            }
        }

        /// <summary>
        /// Read-only here; subclasses change _loginType directly, as the trusted agent does after a
        /// delegated agent succeeds.
        /// </summary>
        protected internal virtual CommonLoginTypes LoginType
        {
            get
            {
                return _loginType;
            }
        }

        /// <summary>
        /// Cleared by ResetStatus; nothing in this class sets it to true.
        /// </summary>
        protected internal virtual bool LoginCancelled { get; protected set; }

        protected internal virtual int LastErrorCode { get; protected set; }

        protected internal virtual string LastError { get; protected set; }

        /// <summary>
        /// Produces 24-hour, millisecond-precision text with no time-zone marker, so the zone of
        /// the input is not recorded.
        /// </summary>
        public static string FormatDateTime(DateTime datetimeObject)
        {
            return datetimeObject.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        /// <summary>
        /// Starts with an Undefined login type and an empty host, so the host checks in the methods
        /// below throw until HostUri is assigned.
        /// </summary>
        protected WLoginAgentBase()
        {
            _loginType = CommonLoginTypes.Undefined;
            _hostUri = String.Empty;
            _timeout = 0;
            _silentLogin = false;
            LastErrorCode = 0;
        }

        /// <summary>
        ///   Get refresh token per host
        /// </summary>
        /// <returns></returns>
        internal virtual bool GetRefreshToken()
        {
            // An empty host is treated as a caller error and throws rather than returning false.
            if (String.IsNullOrEmpty(HostUri))
                throw new InvalidOperationException("HostUri");
            
            RefreshToken myToken = CreateRefreshToken();
            // A cached refresh token still valid beyond the margin is reused without any network
            // call.
            if (!myToken.IsExpired(TokenExpirationMarginInSeconds))
            {
                Logger.LogMessage(string.Format("agent has cached {0} ({1} bytes), host: {2}",
                    "refresh token", myToken.Token.Length, HostUri), "GetRefreshToken");
                return true;
            }

            // Hands the same RefreshToken object to the subclass so it can refresh that host's
            // entry.
            return GetRefreshToken(myToken);
        }

        //  Get the existing access token from the token cache
        //  Parameter:
        //        extensionId : extension id, always empty string for weldaVo
        //  Return value:
        //        The access access token as the result if available
        //        Otherwise null
        internal string GetExistingAccessToken(string extensionId)
        {
            Logger.LogMessage("Retrieving the access token from cache", "GetExistingAccessToken");
            if (string.IsNullOrEmpty(HostUri))
                throw new InvalidOperationException("HostUri");

            RefreshToken myToken = CreateRefreshToken();
            if (myToken == null)
            {
                Logger.LogMessage("Failed to retrieve the token cache object", "GetExistingAccessToken");
                return null;
            }

            (string, DateTime)? accessTokenPair = myToken.GetAccessTokenPair(extensionId);
            if (accessTokenPair == null)
            {
                Logger.LogMessage("The existing token pair is not available", "GetExistingAccessToken");
                return null;
            }

            string token = accessTokenPair.Value.Item1;
            DateTime dtExpiry = accessTokenPair.Value.Item2;
            if (String.IsNullOrEmpty(token))
            {
                Logger.LogMessage("The existing access token is not available", "GetExistingAccessToken");
                return null;
            }

            // DateTime.MaxValue as expiry is taken as a signal to refresh, so this method never
            // returns such a token.
            if (dtExpiry == DateTime.MaxValue)
            {
                Logger.LogMessage("Assuming the refresh of the access token", "GetExistingAccessToken");
                return null;
            }

            // Uses the local clock, the same one GetAppToken uses to compute tokenExpiry.
            TimeSpan dtSpan = dtExpiry - DateTime.Now;
            if (dtSpan.TotalSeconds <= 0)
            {
                Logger.LogMessage("The access token has already expired", "GetExistingAccessToken");
                return null;
            }

            // Example: an expiry 90 seconds away returns the token; 60 seconds or less, including
            // exactly 60, returns null.
            if (dtSpan.TotalSeconds <= TokenExpirationMarginInSeconds)
            {
                Logger.LogMessage("The access token is close to expiration", "GetExistingAccessToken");
                return null;
            }

            string sExpiry = FormatDateTime(dtExpiry);
            Logger.LogMessage("Found existing access token with expiration " + sExpiry, "GetExistingAccessToken");
            return token;
        }

        //  Clear the existing access token
        //  Parameter:
        //        extensionId : extension id, always empty string for weldaVo
        //  Return value:
        //        true for success
        //        false for failure
        internal bool RemoveExistingAccessToken(string extensionId)
        {
            if (string.IsNullOrEmpty(HostUri))
                throw new InvalidOperationException("HostUri");

            RefreshToken myToken = CreateRefreshToken();
            if (myToken == null)
            {
                Logger.LogMessage("Failed to retrieve the token cache object", "RemoveExistingAccessToken");
                return false;
            }

            // A false from RemoveAccessTokenPair is reported as a missing pair.
            if (!myToken.RemoveAccessTokenPair(extensionId))
            {
                Logger.LogMessage("The existing token pair is not available", "RemoveExistingAccessToken");
                return false;
            }

            Logger.LogMessage("The existing access token has been removed", "RemoveExistingAccessToken");
            return true;
        }

        /// <summary>
        /// Hooks called by the property setters after the field is stored; empty here, so
        /// overriding them is optional.
        /// </summary>
        protected internal virtual void OnSetHostUri(string v)
        {
        }

        protected internal virtual void OnSetTimeOut(long v)
        {
        }

        protected internal virtual void OnSetSilentLogin(bool v)
        {
        }

        protected internal virtual void OnSetClientProcName(string v)
        {
        }

        //  Get application authentication token from UAA
        //  Parameter:
        //        appName : application name
        //  Out parameter:
        //        tokenExpiry : access token's expiry time in local time zone
        //        revoked : failed because the refresh token was revoked
        //  Return value:
        //        The application authentication token or empty string if failed
        internal virtual string GetAppToken(string appName, out DateTime tokenExpiry, out bool revoked)
        {
            // Out values are set first, so every early return leaves a MinValue expiry, and
            // revoked stays false except on the 401/407 path.
            tokenExpiry = DateTime.MinValue;
            revoked = false;
            // Builds the host's refresh token directly rather than through CreateRefreshToken, and
            // no empty-host check is made first.
            RefreshToken myToken = new RefreshToken(HostUri);
            int code = WRestLogin.ApplicationLogin(HostUri, appName, myToken.Token, out WRestLogin.JsonAppLoginOutput outObj);
            if (code != Constants.HTTP_OK_200)
            {
                LastErrorCode = code;
                // 401 or 407 means the server refused the refresh token, and revoked tells the
                // caller so; other failing status codes only set LastErrorCode and leave LastError
                // untouched.
                if (code == (int)HttpStatusCode.Unauthorized ||
                    code == (int)HttpStatusCode.ProxyAuthenticationRequired)
                {
                    string wm = string.Format("Refresh token revoked or expired, HTTP status code is {0}", code);
                    Logger.LogMessage(wm, "GetAppToken");
                    WProdCloudLog.Warn(wm, false);
                    revoked = true;
                    return String.Empty;
                }

                return String.Empty;
            }

            // A 200 reply without a parsed body is reported as code 1 with the REST layer's last
            // error text.
            if (outObj == null)
            {
                LastErrorCode = 1;
                LastError = WRestLogin.LastError;
                return String.Empty;
            }

            // MaxAge counts seconds from now; MaxAge 3600 gives an expiry one hour after this line
            // runs, in local time.
            tokenExpiry = DateTime.Now.AddSeconds(outObj.MaxAge);
            Logger.LogMessage(string.Format("app: {0}, token length: {1}, expiry: {2}", 
                    appName, outObj.AuthToken.Length, tokenExpiry), 
                "GetAppToken");
            return outObj.AuthToken;
        }

        protected virtual bool IsLoginTypeSupported(CommonLoginTypes t)
        {
            // A stored preference decides without a network call: 1 means this type is the
            // preferred one, 0 means another type is; only -1, no preference, leads to the probe
            // below.
            int pref = GetLoginTypePreference(t);
            if (pref > 0)
                return true;
            if (pref == 0)
                return false;

            //  invoke /login REST API test with fake token, 
            //  if HTTP_UNAUTHORIZED_401 is returned then the login type is supported
            int code = 0;
            string response = string.Empty;
            // Any other login type leaves code at 0, so the probe returns false for it.
            switch (t)
            {
                case CommonLoginTypes.Kerberos:
                    code = WRestLogin.KerberosLogin(HostUri, Resources.FakeKerberosToken, out response);
                    break;
                case CommonLoginTypes.Saml:
                    // The SAML text is UTF-8 encoded and then Base64-encoded before sending, while
                    // the Kerberos value is sent as stored.
                    code = WRestLogin.SamlLogin(HostUri, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Resources.FakeSamlToken)), out response);
                    break;
            }

            // 401 means the endpoint exists and rejected the token; any other code counts as
            // unsupported.
            return (code == Constants.HTTP_UNAUTHORIZED_401);
        }

        internal virtual void ResetStatus()
        {
            // Clears the error state and cancelled flag between attempts; host, timeout and login
            // type are kept.
            LastError = String.Empty;
            LastErrorCode = 0;
            LoginCancelled = false;
        }

        internal void LogoutAppAsync(string appName, string appToken)
        {
            // The caller does not wait for the logout; its result is only logged inside LogoutApp.
            IWorkTask.Run_Async(() =>
            {
                LogoutApp(appName, appToken);
            });
            return;
        }

        internal virtual void LogoutApp(string appName, string appToken)
        {
            int rc = WRestLogin.ApplicationLogout(HostUri, appName, appToken);
            // Only the first 8 characters of a token longer than 8 are logged, followed by "-...";
            // a token of 8 or fewer characters is logged as empty.
            Logger.LogMessage(string.Format(
                "application logout from {0}, client: {1}, token: {2}, return code: {3}",
                HostUri,
                appName,
                (appToken.Length > 8) ? appToken.Substring(0, 8) + "-..." : "",
                rc), "LogoutApp");
        }

        protected int GetLoginTypePreference(CommonLoginTypes t)
        {
            // The preference is looked up by the DNS host of HostUri, so different ports or paths
            // on one host share it; new Uri throws when HostUri is not an absolute URI.
            CommonLoginTypes loginType = WLoginOptions.GetPreferredLoginType(new Uri(HostUri).DnsSafeHost);
            if (loginType == CommonLoginTypes.Undefined)
                return -1;          //  uncertain
            return (loginType == t) ? 1 : 0; 
        }

        /// <summary>
        /// Virtual so a subclass can supply the token object that GetRefreshToken, SilentAuth and
        /// the access-token helpers use.
        /// </summary>
        internal virtual RefreshToken CreateRefreshToken()
        {
            // return a new instance for each call
            return new RefreshToken(HostUri);
        }

        //  This is a simplified implementation
        //  for scenarios other than the default one
        //  which is not Integrated Windows Authentication (IWA)
        //  related ones (kerberos login, network login w/ domain login)
        //  derived class should provide more proper implementation
        internal virtual bool SilentAuth()
        {
            if (String.IsNullOrEmpty(HostUri))
                throw new InvalidOperationException("HostUri");

            RefreshToken myToken = CreateRefreshToken();
            if (!myToken.IsExpired(TokenExpirationMarginInSeconds))
            {
                Logger.LogMessage(string.Format("agent has cached {0} ({1} bytes), host: {2}", 
                    "refresh token", myToken.Token.Length, HostUri), "SilentAuth");
                return true;
            }

            // An expired or near-expiry token goes to SilentAuth(RefreshToken) rather than to the
            // abstract GetRefreshToken.
            return SilentAuth(myToken);
        }

        internal virtual bool SilentAuth(RefreshToken rtoken)
        {
            Logger.LogMessage("silent authentication by default is not allowed", "SilentAuth");
            // Refuses with code 1 and leaves LastError as it was.
            LastErrorCode = 1;
            return false;
        }
    }
}
