/*
 * Runs the OAuth2 sign-in for a registered client. GetRefreshToken starts a WOauth2 redirect
 * listener and shows the sign-in window on its authorization URL. It waits until the window closes
 * or the listener reports completion, then trades the received code for a refresh token.
 * GetAppToken and LogoutApp later use ClientID and ExtensionID for access tokens and their
 * revocation. Outcomes are reported through LastErrorCode, LastError and LoginCancelled.
 */
using System;
using System.Net;
using weldaVo.iwObjects;
using weldaVo.iwRestServices;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// OAuth2 sign-in of a registered client (and extension): the authorization window gives a
    /// code that is traded for a refresh token; application tokens come from the refresh-token
    /// grant and are given back through revoke-token.
    /// </summary>
    internal class WOAuth2LoginAgent : WLoginAgentBase, IWRegisteredAgent
    {
        internal string ClientID { get; private set; }
        internal string ExtensionID { get; private set; }

        internal WOAuth2LoginAgent(string clientID, string extensionID)
          : base()
        {
            _loginType = CommonLoginTypes.OAuth2;
            ClientID = clientID;
            ExtensionID = extensionID;
        }

        /// <summary>
        /// Both IDs are read at each call, so new values apply to later refresh tokens, token
        /// requests and revocations.
        /// </summary>
        public void UpdateRegisteredIDs(string client, string extension)
        {
            ClientID = client;
            ExtensionID = extension;
        }

        internal override RefreshToken CreateRefreshToken()
        {
            return new RefreshToken(HostUri, ClientID);
        }

        protected override bool GetRefreshToken(RefreshToken rtoken)
        {
            // Fails early with code 1, before any listener or window is opened, because the
            // authorization URL needs the client ID.
            if (string.IsNullOrEmpty(ClientID))
            {
                LastErrorCode = 1;
                LastError = "registered client ID is required for OAuth2";
                Logger.LogMessage(LastError, "GetRefreshToken");
                return false;
            }

            IWOauth2 oauth = WOauth2.CreateInstance(ClientID, ExtensionID);
            try
            {
                // The listener must start before GetAuthorizationUrl, which embeds the RedirectUri
                // that StartListener chooses; the user email becomes the login hint.
                oauth.StartListener(WLoginOptions.UserEmail);

                IOAuth2LoginForm form = WOAuth2LoginForm.CreateInstance();
                form.LoginUrl = oauth.GetAuthorizationUrl(HostUri);
                form.CallerID = ClientProcName;
                form.SilentOnly = SilentLogin;
                // AuthComplete is raised from the listener's callback once the redirect is
                // handled; closing the dialog there lets ShowDialog return.
                EventHandler onComplete = (s, e) => form.CloseDialog();
                oauth.AuthComplete += onComplete;
                try
                {
                    form.ShowDialog();
                }
                finally
                {
                    // The handler is removed before the form is disposed, so a late AuthComplete
                    // cannot reach a disposed window.
                    oauth.AuthComplete -= onComplete;
                    (form as IDisposable)?.Dispose();
                }

                // No code means the window closed before a valid redirect arrived, or the redirect
                // carried an error or a wrong state; the listener's own error text takes
                // precedence over the generic ones.
                if (string.IsNullOrEmpty(oauth.Code))
                {
                    LoginCancelled = form.UserClosed;
                    LastErrorCode = 1;
                    LastError = oauth.LastError ?? (form.UserClosed ? "sign-in window closed by the user" : "no authorization code");
                    Logger.LogMessage("OAuth2 sign-in ended without code: " + LastError, "GetRefreshToken");
                    return false;
                }
            }
            finally
            {
                // Runs on each path out of the try, including the early return, so the loopback
                // port is released.
                oauth.StopListener();
            }

            // oauth still holds the code, redirect URI and verifier after StopListener, since the
            // listener only feeds the code.
            if (!rtoken.FromOAuth2(oauth, ExtensionID))
            {
                LastErrorCode = rtoken.LastReturnCode;
                LastError = rtoken.LastRequestResponse;
                string message = "Agent failed to get OAuth2 refresh token, host: " + HostUri;
                Logger.LogMessage(message, "GetRefreshToken");
                WProdCloudLog.Error(message, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The refresh-token grant; a refused refresh token (400 invalid_grant, 401) counts as
        /// revoked. The access token and a rotated refresh token are kept.
        /// </summary>
        internal override string GetAppToken(string appName, out DateTime tokenExpiry, out bool revoked)
        {
            // Outputs are reset first, so every failure path returns an empty string with a
            // MinValue expiry.
            tokenExpiry = DateTime.MinValue;
            revoked = false;
            RefreshToken myToken = CreateRefreshToken();
            int code = WRestLogin.ApplicationOauthLogin(HostUri, ClientID, ExtensionID, myToken.Token, out WRestLogin.JsonOauthAccessTokenOutput outObj);
            if (code != Constants.HTTP_OK_200)
            {
                LastErrorCode = code;
                LastError = WRestLogin.LastError;
                // Only 400 and 401 mark the refresh token revoked; any other failure status leaves
                // revoked false.
                if (code == (int)HttpStatusCode.BadRequest || code == (int)HttpStatusCode.Unauthorized)
                {
                    Logger.LogMessage("OAuth2 refresh token revoked or expired, HTTP status code is " + code, "GetAppToken");
                    revoked = true;
                }
                return string.Empty;
            }

            // A 200 response without an access token still counts as a failure, reported with code
            // 1.
            if (outObj == null || string.IsNullOrEmpty(outObj.AccessToken))
            {
                LastErrorCode = 1;
                LastError = WRestLogin.LastError;
                return string.Empty;
            }

            // Expiry is in local time; an ExpiresIn of 3600 gives one hour from now.
            tokenExpiry = DateTime.Now.AddSeconds(outObj.ExpiresIn);
            // A rotated refresh token is saved only when the server sent a non-empty value that
            // differs from the one used.
            if (!string.IsNullOrEmpty(outObj.RefreshToken) && outObj.RefreshToken != myToken.Token)
                myToken.Save(outObj.RefreshToken, RefreshToken.DEFAULT_LIFETIME_SECONDS);
            myToken.SetAccessTokenPair(ExtensionID, outObj.AccessToken, tokenExpiry);
            // Only the token's length is logged, not the token.
            Logger.LogMessage(string.Format("app: {0}, token length: {1}, expiry: {2}", appName, outObj.AccessToken.Length, tokenExpiry), "GetAppToken");
            return outObj.AccessToken;
        }

        internal override void LogoutApp(string appName, string appToken)
        {
            // The revoke result is only logged; a failure changes neither LastError nor
            // LastErrorCode.
            int rc = WRestLogin.ApplicationOauthLogout(HostUri, ClientID, ExtensionID, appToken);
            Logger.LogMessage(string.Format("OAuth2 token revoke at {0}, client: {1}, return code: {2}",
                HostUri, CommonLoginAuthenticator2.FormatGuid(ClientID), rc), "LogoutApp");
        }
    }
}
