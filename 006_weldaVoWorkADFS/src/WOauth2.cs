/*
 * Runs the native-client side of the authorization-code flow. The constructor makes the PKCE
 * verifier and state, and StartListener picks a free loopback port and waits for one request.
 * GetAuthorizationUrl builds the URL the browser opens, and the callback stores Code or LastError
 * and raises AuthComplete. GetRefreshTokenRequestBody then builds the token-request body from the
 * same redirect URI and verifier. Calls must run in that order, since both the URL and the body
 * need the RedirectUri set by StartListener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using weldaVo.Work.ADFS.Properties;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// OAuth2 authorization-code flow with PKCE for a native client: a loopback listener on
    /// 127.0.0.1 receives the redirect with the code; the code and the verifier then make the body
    /// of the token request.
    /// </summary>
    internal class WOauth2 : IWOauth2
    {
        /// <summary>
        /// Replaceable factory; WOAuth2LoginAgent creates instances only through it.
        /// </summary>
        public static Func<string, string, IWOauth2> CreateInstance { get; set; } = (clientId, extensionId) => new WOauth2(clientId, extensionId);

        private readonly string _clientId;
        private readonly string _extensionId;
        /// <summary>
        /// Only its hash goes into the authorization URL; the plain value is sent later with the
        /// code.
        /// </summary>
        private readonly string _codeVerifier;
        private HttpListener _listener;
        private string _loginHint;

        public string Code { get; private set; }
        public string State { get; private set; }
        public string LastError { get; private set; }
        public string RedirectUri { get; private set; }

        public event EventHandler AuthComplete;

        internal WOauth2(string clientId, string extensionId)
        {
            _clientId = clientId;
            _extensionId = extensionId;
            // 32 random bytes give a 43-character verifier (44 Base64 characters minus one '=');
            // 16 bytes give a 22-character state.
            _codeVerifier = Base64Url(RandomBytes(32));
            State = Base64Url(RandomBytes(16));
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        private static string Base64Url(byte[] bytes)
        {
            // '+' and '/' become '-' and '_' and trailing '=' is removed, so the value needs no
            // escaping in a URL.
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free port, which is read and then released so
            // HttpListener can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void StartListener(string userEmail)
        {
            _loginHint = userEmail;
            // HttpListener prefixes must end with '/'.
            RedirectUri = string.Format("http://127.0.0.1:{0}/", FreePort());
            _listener = new HttpListener();
            _listener.Prefixes.Add(RedirectUri);
            _listener.Start();
            // Only one request is awaited; Complete re-arms the wait only for requests that are
            // not the redirect.
            _listener.BeginGetContext(OnRequest, _listener);
            Logger.LogMessage("OAuth2 redirect listener started on " + RedirectUri, nameof(StartListener));
        }

        public void StopListener()
        {
            // Clearing the field first means a callback that is still running sees null and stops
            // re-arming.
            var listener = _listener;
            _listener = null;
            if (listener == null)
                return;
            try
            {
                listener.Close();
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, nameof(StopListener));
            }
        }

        private void OnRequest(IAsyncResult ar)
        {
            var listener = (HttpListener)ar.AsyncState;
            HttpListenerContext context;
            try
            {
                // EndGetContext throws once the listener is closed, which is how a pending wait
                // ends after StopListener.
                context = listener.EndGetContext(ar);
            }
            catch (Exception)
            {
                return;     // listener closed
            }

            try
            {
                Complete(context);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                Logger.LogMessage("failed to handle the OAuth2 redirect: " + ex.Message, nameof(OnRequest));
                // On a failure while answering, the connection is aborted and AuthComplete still
                // fires so the window closes, with LastError holding the message.
                context.Response.Abort();
                AuthComplete?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Complete(HttpListenerContext context)
        {
            var listener = _listener;
            var query = context.Request.QueryString;
            string code = query[WConstants.OAUTH2.KEYWORD_CODE];
            string state = query[WConstants.OAUTH2.KEYWORD_STATE];
            if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(query["error"]))
            {
                // not the redirect (e.g. favicon): answer and keep listening
                context.Response.StatusCode = 404;
                context.Response.Close();
                listener?.BeginGetContext(OnRequest, listener);
                return;
            }

            // An error parameter takes precedence over a code; a state that differs from the one
            // this instance sent leaves Code unset.
            if (!string.IsNullOrEmpty(query["error"]))
                LastError = query["error"] + " " + query["error_description"];
            else if (state != State)
                LastError = "state mismatch in the OAuth2 redirect";
            else
                Code = code;

            // On this path the browser gets the completion page whether or not a code was
            // accepted.
            byte[] page = Encoding.UTF8.GetBytes(GetAuthCompletePage());
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.ContentLength64 = page.Length;
            context.Response.OutputStream.Write(page, 0, page.Length);
            context.Response.Close();

            Logger.LogMessage(string.IsNullOrEmpty(Code) ? "OAuth2 redirect without code: " + LastError : "OAuth2 authorization code received", nameof(OnRequest));
            AuthComplete?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The page of %LOCALAPPDATA%\weldaVo\Work\Configs\authcomplete.html, or the built-in one.</summary>
        private static string GetAuthCompletePage()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                WConstants.Configs.LOCALAPP_FOLDER, WConstants.Configs.AUTH_COMPLETE_FILENAME);
            try
            {
                if (File.Exists(file))
                    return File.ReadAllText(file);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, nameof(GetAuthCompletePage));
            }
            // Any failure to read the local file falls back to the built-in page.
            return Resources.AuthCompletePage;
        }

        public string GetAuthorizationUrl(string hostUri)
        {
            string challenge;
            using (var sha = SHA256.Create())
                challenge = Base64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(_codeVerifier)));

            var url = new StringBuilder();
            url.AppendFormat("{0}/{1}?response_type={2}", hostUri.TrimEnd('/'), WConstants.Rest.OP_OAUTH2_AUTHORIZE, WConstants.OAUTH2.KEYWORD_CODE);
            // Free-form values are escaped; state and challenge are Base64url and already
            // URL-safe.
            url.AppendFormat("&client_id={0}", Uri.EscapeDataString(_clientId));
            if (!string.IsNullOrEmpty(_extensionId))
                url.AppendFormat("&extension_id={0}", Uri.EscapeDataString(_extensionId));
            url.AppendFormat("&redirect_uri={0}", Uri.EscapeDataString(RedirectUri));
            url.AppendFormat("&scope={0}", WConstants.OAUTH2.SCOPE_USER);
            url.AppendFormat("&state={0}", State);
            url.AppendFormat("&code_challenge={0}&code_challenge_method={1}", challenge, WConstants.OAUTH2.CODE_CHALLENGE_METHOD);
            if (!string.IsNullOrEmpty(_loginHint))
                url.AppendFormat("&login_hint={0}", Uri.EscapeDataString(_loginHint));
            return url.ToString();
        }

        public string GetRefreshTokenRequestBody()
        {
            var body = new StringBuilder("grant_type=authorization_code");
            // A null Code or RedirectUri becomes an empty parameter, since Uri.EscapeDataString
            // rejects null.
            body.AppendFormat("&code={0}", Uri.EscapeDataString(Code ?? string.Empty));
            body.AppendFormat("&redirect_uri={0}", Uri.EscapeDataString(RedirectUri ?? string.Empty));
            body.AppendFormat("&client_id={0}", Uri.EscapeDataString(_clientId));
            if (!string.IsNullOrEmpty(_extensionId))
                body.AppendFormat("&extension_id={0}", Uri.EscapeDataString(_extensionId));
            // This is the plain value whose hash went into code_challenge.
            body.AppendFormat("&code_verifier={0}", _codeVerifier);
            return body.ToString();
        }
    }
}
