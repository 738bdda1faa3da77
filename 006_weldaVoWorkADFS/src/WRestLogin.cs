/*
 * Wraps the service's REST session endpoints: user login in several forms, application login and
 * logout (plain and OAuth), API discovery, system configuration and user lookups. Each operation
 * is a static, replaceable delegate property that builds a request, runs it, and returns the HTTP
 * status, or 1 when an exception occurs before any status is recorded. On failure, the reply body
 * or exception message goes into the shared static _lastError, which callers read through
 * LastError. A typical sequence is a user login that yields a refresh token, then an application
 * login that exchanges it for an auth token used by the post-login calls. Application login and
 * logout, plus pre-login API discovery, consult the shared RestCache first, so repeated calls for
 * the same host and application can skip the network.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using weldaVo.iwObjects;
using weldaVo.iwRestServices;
using weldaVo.Work.RestServices;
using static weldaVo.Work.RestServices.WRestRequestContracts;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Holds only static members, so every delegate, the cache and the last-error text are shared
    /// across all callers in the process.
    /// </summary>
    internal class WRestLogin
    {
        #region Data Contract

        /// <summary>
        /// Serialized as the JSON body of the PUT to session/application-login; ApplicationLogin
        /// always sends Persona as "user".
        /// </summary>
        [DataContract]
        internal class JsonAppLoginInput
        {
            [DataMember(Name = "application_name")]
            public string ApplicationName { get; set; }

            [DataMember(Name = "login_token")]
            public string LoginToken { get; set; }

            [DataMember(Name = "persona")]
            public string Persona { get; set; }
        }

        /// <summary>
        /// Parsed from a live reply or a cached one; AuthToken is also the token under which the
        /// full reply is stored in RestCache. The setters are protected, so only the serializer
        /// fills these values.
        /// </summary>
        [DataContract]
        internal class JsonAppLoginOutput
        {
            [DataMember(Name = "X-Auth-Token")]
            public string AuthToken { get; protected set; }

            [DataMember(Name = "customer_id")]
            public string CustomerId { get; protected set; }

            [DataMember(Name = "max_age")]
            public int MaxAge { get; protected set; }
        }

        /// <summary>
        /// Shared by NetworkLogin and VirtualLogin, which send identical fields and differ only in
        /// the endpoint path.
        /// </summary>
        [DataContract]
        internal class JsonExplicitLoginInput
        {
            [DataMember(Name = "application_name")]
            public string ApplicationName { get; set; }

            [DataMember(Name = "user_id")]
            public string UserId { get; set; }

            [DataMember(Name = "password")]
            public string Password { get; set; }

            [DataMember(Name = "persona")]
            public string Persona { get; set; }
        }

        /// <summary>
        /// Body for session/saml-login; the token is passed through exactly as the caller supplies
        /// it.
        /// </summary>
        [DataContract]
        internal class JsonSamlLoginInput
        {
            [DataMember(Name = "application_name")]
            public string ApplicationName { get; set; }

            [DataMember(Name = "saml_token")]
            public string SamlToken { get; set; }

            [DataMember(Name = "persona")]
            public string Persona { get; set; }
        }

        /// <summary>
        /// Body for session/kerberos-login; apart from the token field, its shape matches
        /// JsonSamlLoginInput.
        /// </summary>
        [DataContract]
        internal class JsonKerberosLoginInput
        {
            [DataMember(Name = "application_name")]
            public string ApplicationName { get; set; }

            [DataMember(Name = "kerberos_token")]
            public string KerberosToken { get; set; }

            [DataMember(Name = "persona")]
            public string Persona { get; set; }
        }

        /// <summary>
        /// Reply from auth/oauth2/token in OauthLogin; that method treats the reply as a failure
        /// unless both tokens are non-empty.
        /// </summary>
        [DataContract]
        internal class JsonOauthRefreshTokenOutput
        {
            [DataMember(Name = "refresh_token")]
            public string RefreshToken { get; protected set; }

            [DataMember(Name = "access_token")]
            public string AccessToken { get; protected set; }
        }

        /// <summary>
        /// Reply for the refresh_token grant in ApplicationOauthLogin; AccessToken is the token
        /// under which the raw reply is cached.
        /// </summary>
        [DataContract]
        internal class JsonOauthAccessTokenOutput
        {
            [DataMember(Name = "access_token")]
            public string AccessToken { get; protected set; }

            [DataMember(Name = "expires_in")]
            public int ExpiresIn { get; protected set; }

            [DataMember(Name = "refresh_token")]
            public string RefreshToken { get; protected set; }
        }

        /// <summary>
        /// Outer wrapper of the system/config reply; the version sits under a "data" object.
        /// </summary>
        [DataContract]
        internal class JsonSysConfigOutput
        {
            [DataMember(Name = "data")]
            public JsonSysConfigData Data { get; protected set; }
        }

        [DataContract]
        internal class JsonSysConfigData
        {
            [DataMember(Name = "Version")]
            public string Version { get; protected set; }
        }

        /// <summary>
        /// Outer wrapper of the users/me reply; the user fields sit under "data".
        /// </summary>
        [DataContract]
        internal class JsonUserMeData
        {
            [DataMember(Name = "data")]
            public JsonUserMe Data { get; protected set; }
        }

        /// <summary>
        /// Profile of the user who owns the auth token, as returned by users/me.
        /// </summary>
        [DataContract]
        internal class JsonUserMe
        {
            [DataMember(Name = "distinguished_name")]
            public string DistinguishedName { get; protected set; }

            [DataMember(Name = "email")]
            public string Email { get; protected set; }

            [DataMember(Name = "full_name")]
            public string FullName { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }

            [DataMember(Name = "location")]
            public string Location { get; protected set; }

            [DataMember(Name = "phone")]
            public string Phone { get; protected set; }

            [DataMember(Name = "preferred_database")]
            public string PreferredDatabase { get; protected set; }

            [DataMember(Name = "sync_id")]
            public string SyncId { get; protected set; }

            [DataMember(Name = "user_domain")]
            public string UserDomain { get; protected set; }

            [DataMember(Name = "user_id")]
            public string UserId { get; protected set; }

            [DataMember(Name = "user_nos")]
            public int UserNos { get; protected set; }

            [DataMember(Name = "share_jwt")]
            public string ShareJwt { get; protected set; }

            [DataMember(Name = "ssid")]
            public string SSId { get; protected set; }
        }

        /// <summary>
        /// Outer wrapper for the users/{id} reply used by UserById.
        /// </summary>
        [DataContract]
        internal class JsonUserData
        {
            [DataMember(Name = "data")]
            public JsonUser Data { get; protected set; }
        }

        /// <summary>
        /// User record returned by users/{id}; unlike the other contracts it is public, and it
        /// carries database and login fields that JsonUserMe lacks.
        /// </summary>
        [DataContract]
        public class JsonUser
        {
            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "distinguished_name")]
            public string DistinguishedName { get; protected set; }

            [DataMember(Name = "email")]
            public string Email { get; protected set; }

            [DataMember(Name = "full_name")]
            public string FullName { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }

            [DataMember(Name = "login")]
            public bool Login { get; protected set; }

            [DataMember(Name = "preferred_database")]
            public string PreferredDatabase { get; protected set; }

            [DataMember(Name = "sync_id")]
            public string SyncId { get; protected set; }

            [DataMember(Name = "user_domain")]
            public string UserDomain { get; protected set; }

            [DataMember(Name = "user_nos")]
            public int UserNos { get; protected set; }

            [DataMember(Name = "location")]
            public string Location { get; protected set; }

            [DataMember(Name = "phone")]
            public string Phone { get; protected set; }

            [DataMember(Name = "user_id")]
            public string UserId { get; protected set; }
        }

        #endregion

        #region Delegates

        /// <summary>
        /// The standard Func types cannot declare out parameters, so these delegates supply them.
        /// Each name lists its parameters in order and marks the out ones; here the fifth argument
        /// is out.
        /// </summary>
        public delegate TResult Func_T1_T2_T3_T4_T5out<in T1, in T2, in T3, in T4, T5, out TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, out T5 arg5);

        public delegate TResult Func_T1_T2_T3_T4out_T5out<in T1, in T2, in T3, T4, T5, out TResult>(T1 arg1, T2 arg2, T3 arg3, out T4 arg4, out T5 arg5);

        public delegate TResult Func_T1_T2_T3_T4out<in T1, in T2, in T3, T4, out TResult>(T1 arg1, T2 arg2, T3 arg3, out T4 arg4);

        public delegate TResult Func_T1_T2_T3out_T4out<in T1, in T2, T3, T4, out TResult>(T1 arg1, T2 arg2, out T3 arg3, out T4 arg4);

        public delegate TResult Func_T1_T2_T3out<in T1, in T2, T3, out TResult>(T1 arg1, T2 arg2, out T3 arg3);

        /// <summary>
        /// The smallest form: one input, one out value, and an int status as the result.
        /// </summary>
        public delegate TResult Func_T1_T2out<in T1, T2, out TResult>(T1 arg1, out T2 arg2);

        #endregion

        /// <summary>
        /// Process-wide cache of application-login replies, logout tokens and pre-login API
        /// replies, keyed by host and application name. It is settable, so a different cache
        /// instance can be swapped in.
        /// </summary>
        internal static WRestCache RestCache { get; set; } = new WRestCache();

        #region Public Static members
        /// <summary>
        /// Returns the error text from whichever call last wrote it. Only ApplicationLogin,
        /// ApplicationOauthLogin and Login clear it at the start, so after other calls it may still
        /// hold an older message.
        /// </summary>
        internal static string LastError
        {
            get { return _lastError; }
        }

        /// <summary>
        /// Exchanges a refresh token for an application auth token via PUT
        /// {host}/api/v1/session/application-login, returning a cached reply for the same host and
        /// application when one exists. On success jsonOutput holds the parsed reply; otherwise it
        /// stays null and the return value is the failing status or 1.
        /// </summary>
        internal static Func_T1_T2_T3_T4out<string, string, string, JsonAppLoginOutput, int> ApplicationLogin { get; set; } = (string hostUri, string appName, string refreshToken, out JsonAppLoginOutput jsonOutput) =>
        {
            int nRetCode = 0;
            jsonOutput = null;
            _lastError = string.Empty;

            // When failure simulation is switched on and the simulator reports a revoked token,
            // its status code and error text are returned without touching the cache or the
            // network.
            if (WLoginOptions.SimulateLoginFailure && 
                new LoginFailureSimulation().SimulateTokenRevoked(hostUri, ref nRetCode, ref _lastError))
            {
                return nRetCode;
            }

            // A cache hit skips the network entirely. An empty or missing entry continues to a
            // live request.
            string jsonResponse = RestCache.GetCachedAppLoginResponse(hostUri, appName);
            if(!string.IsNullOrEmpty(jsonResponse))
            {
                // Got REST response from REST cache, throw away this REST request.
                try
                {
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonAppLoginOutput>(jsonResponse);
                    // If the cached text parses to null, control falls through to the live request
                    // instead of returning an empty success.
                    if (jsonOutput != null)
                    {
                        return Constants.HTTP_OK_200;
                    }
                }
                catch (Exception ex1)
                {
                    // A cached entry that fails to parse is only logged, here as a warning, and a
                    // fresh request then replaces it.
                    string strTrace = "Invalid JSON response in REST cache: " + ex1.Message;
                    Logger.LogMessage(strTrace, "ApplicationLogin");
                    WProdCloudLog.Warn(strTrace, false);
                }
            }

            // No auth header is required, because this call is what produces the auth token.
            WHttpPutRequest request = new WHttpPutRequest { AuthTokenRequired = false };
            try
            {
                string strUrl = string.Format("{0}/api/v1/{1}", hostUri.TrimEnd('/'), "session/application-login");
                JsonAppLoginInput jsonInput = new JsonAppLoginInput
                {
                    ApplicationName = appName,
                    LoginToken = refreshToken,
                    Persona = "user"
                };

                Logger.LogMessage(strUrl, "ApplicationLogin");
                string strJsonResponse = string.Empty;
                request.Execute(strUrl, WRestJsonConvert.ToJsonString(jsonInput), ref strJsonResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonAppLoginOutput>(strJsonResponse);
                    // Stores the raw reply keyed by host, application and the new auth token;
                    // ApplicationLogout later releases the entry by that same token.
                    RestCache.AddAppLoginResponse(hostUri, appName, jsonOutput.AuthToken, strJsonResponse);
                }
                else
                {
                    // For a non-200 reply the body is kept as the error text, and the status
                    // itself is what gets returned.
                    _lastError = strJsonResponse;
                }
            }
            catch (Exception ex)
            {
                string strTrace = "Failed to complete application login, " + 
                    $"error code: {request.LastReturnCode}, message: {ex.Message}";
                Logger.LogMessage(strTrace, "ApplicationLogin");
                WProdCloudLog.Error(strTrace, false);
                _lastError = ex.Message;
                // Keeps the HTTP status if the request recorded one; otherwise it returns 1, which
                // callers can tell apart from any HTTP status.
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        };

        /// <summary>
        /// Ends an application session. The cache is asked to release this token's login first. A
        /// positive result, or -1 together with the token already being recorded as logged out,
        /// returns 202 with no request sent. Otherwise it sends GET {host}/api/v1/session/logout
        /// using the token as the auth header.
        /// </summary>
        internal static Func<string, string, string, int> ApplicationLogout { get; set; } = (string hostUri, string appName, string appToken) =>
        {
            int nRetCode;
            int nCachedLoginStatus = RestCache.ReleaseCachedAppLoginResponse(hostUri, appName, appToken);
            if(nCachedLoginStatus > 0 ||
                (nCachedLoginStatus == -1 && RestCache.IsAppLogoutTokenCached(hostUri, appName, appToken)))
            {
                return 202;
            }

            // The Uri is built outside the try, so a relative or malformed hostUri throws out of
            // the delegate instead of returning 1.
            WHttpGetRequest request = new WHttpGetRequest
            {
                // Use the logged in account's auth token as header.
                AuthToken = appToken,
                Domain = new Uri(hostUri).Host
            };
            try
            {
                string strUrl = string.Format("{0}/api/v1/{1}", hostUri.TrimEnd('/'), "session/logout");
                string strJsonResponse = string.Empty;
                request.Execute(strUrl, ref strJsonResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    // Recording the token lets a repeated logout with the same token be answered
                    // from the cache with 202.
                    RestCache.AddAppLogoutToken(hostUri, appName, appToken);
                }
                else
                {
                    _lastError = strJsonResponse;
                }
            }
            catch (Exception ex)
            {
                string strTrace = "Failed to complete application logout, " + 
                    $"error code: {request.LastReturnCode}, message: {ex.Message}";
                Logger.LogMessage(strTrace, "ApplicationLogout");
                WProdCloudLog.Error(strTrace, false);
                _lastError = ex.Message;
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        };

        /// <summary>
        /// Logs in with domain credentials at session/network-login. The application name is fixed
        /// as "Web Mobile" and the persona as "login". On 200 the refresh token comes back through
        /// Login.
        /// </summary>
        internal static Func_T1_T2_T3_T4out<string, string, string, string, int> NetworkLogin { get; set; } = (string hostUri, string domainUserId, string password, out string refreshToken) =>
        {
            string strUrl = string.Format("{0}/api/v1/{1}", hostUri.TrimEnd('/'), "session/network-login");
            JsonExplicitLoginInput jsonInput = new JsonExplicitLoginInput
            {
                ApplicationName = "Web Mobile",
                UserId = domainUserId,
                Password = password,
                Persona = "login"
            };

            return Login(strUrl, jsonInput, out refreshToken);
        };

        /// <summary>
        /// Same body as NetworkLogin, but posted to session/login for accounts that are not in a
        /// domain.
        /// </summary>
        internal static Func_T1_T2_T3_T4out<string, string, string, string, int> VirtualLogin { get; set; } = (string hostUri, string virtualUserId, string password, out string refreshToken) =>
        {
            string strUrl = string.Format("{0}/api/v1/{1}", hostUri.TrimEnd('/'), "session/login");
            JsonExplicitLoginInput jsonInput = new JsonExplicitLoginInput
            {
                ApplicationName = "Web Mobile",
                UserId = virtualUserId,
                Password = password,
                Persona = "login"
            };

            return Login(strUrl, jsonInput, out refreshToken);
        };

        /// <summary>
        /// Posts a SAML token to session/saml-login; the refresh token and status come from Login.
        /// </summary>
        internal static Func_T1_T2_T3out<string, string, string, int> SamlLogin { get; set; } = (string hostUri, string token, out string refreshToken) =>
        {
            string strUrl = string.Format("{0}/api/v1/{1}", hostUri.TrimEnd('/'), "session/saml-login");
            JsonSamlLoginInput jsonInput = new JsonSamlLoginInput
            {
                ApplicationName = "Web Mobile",
                SamlToken = token,
                Persona = "login"
            };

            return Login(strUrl, jsonInput, out refreshToken);
        };

        /// <summary>
        /// Posts a Kerberos token to session/kerberos-login; handling is the same as SamlLogin.
        /// </summary>
        internal static Func_T1_T2_T3out<string, string, string, int> KerberosLogin { get; set; } = (string hostUri, string token, out string refreshToken) =>
        {
            string strUrl = string.Format("{0}/api/v1/{1}", hostUri.TrimEnd('/'), "session/kerberos-login");
            JsonKerberosLoginInput jsonInput = new JsonKerberosLoginInput
            {
                ApplicationName = "Web Mobile",
                KerberosToken = token,
                Persona = "login"
            };

            return Login(strUrl, jsonInput, out refreshToken);
        };

        /// <summary>
        /// Fetches the anonymous API description from {host}/api and caches the raw reply per host.
        /// Later calls for that host return 200 from the cache without a request, as long as the
        /// cached text parses to a non-null object.
        /// </summary>
        internal static Func_T1_T2out<string, JsonApiOutput, int> PreLoginApi { get; set; } = (string hostUri, out JsonApiOutput jsonOutput) =>
        {
            string jsonResponse = RestCache.GetCachedPreLoginApiResponse(hostUri);
            if (!string.IsNullOrEmpty(jsonResponse))
            {
                try
                {
                    // A parse failure or a null result here is logged, and control falls through
                    // to a live request.
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonApiOutput>(jsonResponse);
                    if (jsonOutput != null)
                    {
                        return Constants.HTTP_OK_200;
                    }
                }
                catch (Exception ex1)
                {
                    string strTrace = "Invalid JSON response in REST cache: " + ex1.Message;
                    Logger.LogMessage(strTrace, "PreLoginApi");
                    WProdCloudLog.Error(strTrace, false);
                }
            }

            // A null token makes Api send the request without authentication and without the
            // features query. jsonResponse is reused to receive the raw body for caching.
            int n = Api(hostUri, null, out jsonOutput, out jsonResponse);
            // Only a non-empty body from a 200 reply is cached, so an error reply is never reused.
            if (n == Constants.HTTP_OK_200 && !string.IsNullOrEmpty(jsonResponse))
            {
                RestCache.AddPreLoginApiResponse(hostUri, jsonResponse);
            }

            return n;
        };

        /// <summary>
        /// Authenticated API discovery. It is never cached, because the reply depends on the token
        /// and includes the features list.
        /// </summary>
        internal static Func_T1_T2_T3out_T4out<string, string, JsonApiOutput, string, int> PostLoginApi { get; set; } = (string hostUri, string authToken, out JsonApiOutput jsonOutput, out string jsonResponse) =>
        {
            return Api(hostUri, authToken, out jsonOutput, out jsonResponse);
        };

        /// <summary>
        /// Runs the OAuth token request at {host}/auth/oauth2/token as a form POST, using the body
        /// that the IWOauth2 object builds. It returns both tokens only when the reply is 200 and
        /// both are present; otherwise both outs are empty strings.
        /// </summary>
        internal static Func_T1_T2_T3out_T4out<string, IWOauth2, string, string, int> OauthLogin { get; set; } = (string hostUri, IWOauth2 oauth, out string refreshToken, out string accessToken) =>
        {
            refreshToken = string.Empty;
            accessToken = string.Empty;

            WHttpFormPostRequest request = new WHttpFormPostRequest { AuthTokenRequired = false };
            int nRetCode;
            try
            {
                string strUrl = string.Format("{0}/{1}", hostUri.TrimEnd('/'), "auth/oauth2/token");
                // The form body comes entirely from the IWOauth2 implementation; an exception
                // thrown while building it is handled by the outer catch.
                string jsonInput = oauth.GetRefreshTokenRequestBody();
                string jsonResponse = string.Empty;
                request.Execute(strUrl, jsonInput, ref jsonResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    try
                    {
                        Logger.LogMessage("Try to parse the refresh token json", "OauthLogin");
                        JsonOauthRefreshTokenOutput jsonOutput = WRestJsonConvert.FromJsonString<JsonOauthRefreshTokenOutput>(jsonResponse);
                        Logger.LogMessage("Successfully parsed the refresh token json", "OauthLogin");
                        refreshToken = jsonOutput.RefreshToken;
                        accessToken = jsonOutput.AccessToken;
                        // If either token is missing, both are cleared and the status becomes 1,
                        // so a caller never receives one token without the other. The raw reply
                        // becomes the error text.
                        if (string.IsNullOrEmpty(refreshToken) || string.IsNullOrEmpty(accessToken))
                        {
                            nRetCode = 1;
                            refreshToken = string.Empty;
                            accessToken = string.Empty;

                            _lastError = jsonResponse;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A reply that fails to parse is handled like a missing token: status 1,
                        // both outs empty, and the raw reply kept as the error text.
                        string exDetails = $"Failed to parse the refresh token JSON: {ex.Message}";
                        Logger.LogMessage(exDetails, "OauthLogin");
                        WProdCloudLog.Error(exDetails, false);
                        nRetCode = 1;
                        refreshToken = string.Empty;
                        accessToken = string.Empty;

                        _lastError = jsonResponse;
                    }
                }
                else
                {
                    _lastError = jsonResponse;
                }
            }
            catch (Exception ex)
            {
                string strTrace = "Failed to complete OAuth login, " + 
                    $"error code: {request.LastReturnCode}, message: {ex.Message}";
                Logger.LogMessage(strTrace, "OauthLogin");
                WProdCloudLog.Error(strTrace, false);
                _lastError = ex.Message;
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        };

        /// <summary>
        /// Exchanges a refresh token for an access token using the OAuth refresh_token grant, with
        /// the same simulation and cache steps as ApplicationLogin. The cache key is the extension
        /// ID when one is given, otherwise the client ID.
        /// </summary>
        internal static Func_T1_T2_T3_T4_T5out<string, string, string, string, JsonOauthAccessTokenOutput, int> ApplicationOauthLogin { get; set; } = (string hostUri, string clientID, string extensionID, 
            string refreshToken, out JsonOauthAccessTokenOutput jsonOutput) =>
        {
            int nRetCode = 0;
            jsonOutput = null;
            _lastError = string.Empty;

            if (WLoginOptions.SimulateLoginFailure &&
                new LoginFailureSimulation().SimulateTokenRevoked(hostUri, ref nRetCode, ref _lastError))
            {
                return nRetCode;
            }

            // For example, clientID "c1" with an empty extensionID gives appName "c1", while
            // extensionID "e9" gives "e9". ApplicationOauthLogout must derive the same key to
            // release the entry.
            string appName = string.IsNullOrEmpty(extensionID) ? clientID : extensionID;
            string jsonResponse = RestCache.GetCachedAppLoginResponse(hostUri, appName);
            if (!string.IsNullOrEmpty(jsonResponse))
            {
                // Got REST response from REST cache, throw away this REST request.
                try
                {
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonOauthAccessTokenOutput>(jsonResponse);
                    if (jsonOutput != null)
                    {
                        return Constants.HTTP_OK_200;
                    }
                }
                catch (Exception ex1)
                {
                    string strTrace = "Invalid JSON response in REST cache: " + ex1.Message;
                    Logger.LogMessage(strTrace, "ApplicationOauthLogin");
                    WProdCloudLog.Error(strTrace, false);
                }
            }

            WHttpFormPostRequest request = new WHttpFormPostRequest { AuthTokenRequired = false };
            try
            {
                string strUrl = string.Format("{0}/{1}", hostUri.TrimEnd('/'), "auth/oauth2/token");
                // The body is form-encoded. With refreshToken "a b" and clientID "c1" it reads
                // "grant_type=refresh_token&refresh_token=a%20b&scope=user&client_id=c1". A null
                // refreshToken or clientID makes EscapeDataString throw, which the catch turns
                // into a status.
                StringBuilder requestBody = new StringBuilder();
                requestBody.Append("grant_type=refresh_token");
                requestBody.AppendFormat("&refresh_token={0}", Uri.EscapeDataString(refreshToken));
                requestBody.AppendFormat("&scope={0}", "user");
                requestBody.AppendFormat("&client_id={0}", Uri.EscapeDataString(clientID));
                // extension_id is appended only when present, matching how appName was chosen
                // above.
                if (!string.IsNullOrEmpty(extensionID))
                {
                    requestBody.AppendFormat("&extension_id={0}", Uri.EscapeDataString(extensionID));
                }
                string strRequestBody = requestBody.ToString();
                string strJsonResponse = string.Empty;

                request.Execute(strUrl, strRequestBody, ref strJsonResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonOauthAccessTokenOutput>(strJsonResponse);
                    // Cached under the new access token, which ApplicationOauthLogout later passes
                    // back as appToken.
                    RestCache.AddAppLoginResponse(hostUri, appName, jsonOutput.AccessToken, strJsonResponse);
                }
                else
                {
                    _lastError = strJsonResponse;
                }
            }
            catch (Exception ex)
            {
                string strTrace = "Failed to refresh application token, " +
                    $"error code: {request.LastReturnCode}, message: {ex.Message}";
                Logger.LogMessage(strTrace, "ApplicationOauthLogin");
                WProdCloudLog.Error(strTrace, false);
                _lastError = ex.Message;
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        };

        /// <summary>
        /// OAuth counterpart of ApplicationLogout. It applies the same cache release and 202
        /// short-circuit using the same appName rule, then POSTs the token to
        /// auth/oauth2/revoke-token.
        /// </summary>
        internal static Func<string, string, string, string, int> ApplicationOauthLogout { get; set; } = (string hostUri, string clientID,
            string extensionID, string appToken) =>
        {
            int nRetCode;
            string appName = string.IsNullOrEmpty(extensionID) ? clientID : extensionID;
            int nCachedLoginStatus = RestCache.ReleaseCachedAppLoginResponse(hostUri, appName, appToken);
            if (nCachedLoginStatus > 0 ||
                (nCachedLoginStatus == -1 && RestCache.IsAppLogoutTokenCached(hostUri, appName, appToken)))
            {
                return 202;
            }

            WHttpFormPostRequest request = new WHttpFormPostRequest
            {
                // Use the logged in account's auth token as header.
                AuthToken = appToken,
                Domain = new Uri(hostUri).Host
            };
            try
            {
                string strUrl = string.Format("{0}/{1}", hostUri.TrimEnd('/'), "auth/oauth2/revoke-token");
                // The token goes both in the auth header and, URL-escaped, in the form body.
                string requestBody = $"access_token={Uri.EscapeDataString(appToken)}";
                string strResponse = string.Empty;

                request.Execute(strUrl, requestBody, ref strResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    // Marks the token as logged out so that a repeated revoke with it returns 202
                    // from the cache.
                    RestCache.AddAppLogoutToken(hostUri, appName, appToken);
                }
                else
                {
                    _lastError = strResponse;
                }
            }
            catch (Exception ex)
            {
                string strTrace = "Failed to complete OAuth logout, " + 
                    $"error code: {request.LastReturnCode}, message: {ex.Message}";
                Logger.LogMessage(strTrace, "ApplicationOauthLogout");
                WProdCloudLog.Error(strTrace, false);
                _lastError = ex.Message;
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        };

        /// <summary>
        /// Reads {customerEndpoint}/system/config with the given auth token. There is no /api/v1
        /// prefix, so the endpoint passed in must already be the REST root. Exceptions go to Logger
        /// only, not to the cloud log.
        /// </summary>
        internal static Func_T1_T2_T3out<string, string, JsonSysConfigOutput, int> SystemConfig { get; set; } = (string customerEndpoint, string authToken, out JsonSysConfigOutput jsonOutput) =>
        {
            jsonOutput = null;
            WHttpGetRequest request = new WHttpGetRequest
            {
                AuthToken = authToken,
                Domain = new Uri(customerEndpoint).Host
            };
            int nRetCode;
            try
            {
                string strUrl = string.Format("{0}/{1}", customerEndpoint.TrimEnd('/'), "system/config");
                string jsonResponse = string.Empty;

                request.Execute(strUrl, ref jsonResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonSysConfigOutput>(jsonResponse);
                }
                else
                {
                    _lastError = jsonResponse;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(string.Format("error code: {0}, message: {1}",
                    request.LastReturnCode, ex.Message), "SystemConfig");
                _lastError = ex.Message;
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        };

        /// <summary>
        /// Fetches the token owner's profile from {restUrl}/users/me. It returns both the parsed
        /// object and the raw body; the raw body is also filled on non-200 replies.
        /// </summary>
        public static Func_T1_T2_T3out_T4out<string, string, JsonUserMeData, string, int> UserMe { get; set; } = (string restUrl, string authToken,
            out JsonUserMeData jsonOutput, out string jsonResponse) =>
        {
            jsonOutput = null;
            jsonResponse = "";
            WHttpGetRequest request = new WHttpGetRequest
            {
                AuthToken = authToken,
                Domain = new Uri(restUrl).Host
            };
            int nRetCode;
            try
            {
                string strUrl = string.Format("{0}/{1}", restUrl.TrimEnd('/'), "users/me");
                request.Execute(strUrl, ref jsonResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonUserMeData>(jsonResponse);
                }
                else
                {
                    _lastError = jsonResponse;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(string.Format("error code: {0}, message: {1}",
                    request.LastReturnCode, ex.Message), "UserMe");
                _lastError = ex.Message;
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        };

        public static Func_T1_T2_T3_T4out_T5out<string, string, string, JsonUserData, string, int> UserById { get; set; } = (string restUrl, string userId, string authToken,
            out JsonUserData jsonOutput, out string jsonResponse) =>
        {
            jsonOutput = null;
            jsonResponse = "";
            WHttpGetRequest request = new WHttpGetRequest
            {
                AuthToken = authToken,
                Domain = new Uri(restUrl).Host
            };
            int nRetCode;
            try
            {
                string strUrl = string.Format("{0}/{1}/{2}", restUrl.TrimEnd('/'), "users", userId);
                request.Execute(strUrl, ref jsonResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonUserData>(jsonResponse);
                }
                else
                {
                    _lastError = jsonResponse;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage(string.Format("error code: {0}, message: {1}",
                    request.LastReturnCode, ex.Message), "UserById");
                _lastError = ex.Message;
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        };
        #endregion

        #region Private Static members
        /// <summary>
        /// Single static slot shared by every delegate, which write to it without locking;
        /// concurrent calls can overwrite each other's text.
        /// </summary>
        private static string _lastError = string.Empty;

        /// <summary>
        /// Shared PUT for the user login variants: it serializes whichever input contract it is
        /// given and executes the request. On 200 the refresh token is read from the request
        /// object's AuthToken after Execute, not from the reply body.
        /// </summary>
        private static int Login<T>(string uri, T jsonInput, out string refreshToken) where T : class
        {
            refreshToken = string.Empty;
            _lastError = string.Empty;
            WHttpPutRequest request = new WHttpPutRequest { AuthTokenRequired = false };
            int nRetCode;
            try
            {
                Logger.LogMessage(uri, "Login");
                string strJsonResponse = string.Empty;
                request.Execute(uri, WRestJsonConvert.ToJsonString(jsonInput), ref strJsonResponse);
                if ((nRetCode = request.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    // The body is not parsed for the token; only the value the request object
                    // holds after a 200 is used.
                    refreshToken = request.AuthToken;
                }
                else
                {
                    _lastError = strJsonResponse;
                }
            }
            catch (Exception ex)
            {
                string strTrace = "Failed to complete REST login, "+
                    $"error code: {request.LastReturnCode}, message: {ex.Message}";
                Logger.LogMessage(strTrace, "Login");
                WProdCloudLog.Error(strTrace, false);
                _lastError = ex.Message;
                if ((nRetCode = request.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        }

        private static int Api(string hostUri, string authToken, out JsonApiOutput jsonOutput, out string jsonResponse)
        {
            jsonOutput = null;
            jsonResponse = "";
            int nRetCode;
            WHttpGetRequest apiRequest = new WHttpGetRequest();
            string strQueryParams = string.Empty;
            if (string.IsNullOrEmpty(authToken))
            {
                Logger.Debug("call api without auth token", "Api");
                apiRequest.AuthTokenRequired = false;
            }
            else
            {
                apiRequest.AuthToken = authToken;
                // The Uri parse happens before the try, so a malformed hostUri with a token throws
                // to the caller.
                apiRequest.Domain = new Uri(hostUri).Host;

                // ask for features
                strQueryParams = "?features=true";
            }

            try
            {
                string strUrl = string.Format("{0}/{1}{2}", hostUri.TrimEnd('/'), "api", strQueryParams);
                apiRequest.Execute(strUrl, ref jsonResponse);
                if ((nRetCode = apiRequest.LastReturnCode) == Constants.HTTP_OK_200)
                {
                    // The raw body stays in the jsonResponse out value even after parsing, which
                    // lets PreLoginApi cache exactly what the server sent.
                    jsonOutput = WRestJsonConvert.FromJsonString<JsonApiOutput>(jsonResponse);
                }
                else
                {
                    _lastError = jsonResponse;
                }
            }
            catch (Exception ex)
            {
                string strTrace = "Failed to query API features, "+
                    $"error code: {apiRequest.LastReturnCode}, message: {ex.Message}";
                Logger.LogMessage(strTrace, "Api");
                WProdCloudLog.Error(strTrace, false);
                _lastError = ex.Message;
                if ((nRetCode = apiRequest.LastReturnCode) == 0)
                {
                    nRetCode = 1;
                }
            }

            return nRetCode;
        }

        #endregion
    }
}
