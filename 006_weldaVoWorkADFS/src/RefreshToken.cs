/*
 * Keeps one refresh token per host and optional registered client in a process-wide dictionary
 * that a single lock guards. With TokenCaching on, the same record is also kept as JSON in the
 * protected credential store. Load reads memory first and falls back to the store, caching what it
 * finds; Store always writes memory and then persists. The From… methods call a WRestLogin
 * sign-in, record its code and error in LastReturnCode and LastRequestResponse, and on success
 * save the token with the default lifetime. Per-extension access tokens live inside the same
 * record, so every change to them rewrites the whole record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using weldaVo.Utilities;
using weldaVo.iwRestServices;
using weldaVo.Work.RestServices;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// The refresh token of one host (and registered client): kept in memory for the process and,
    /// with token caching on, in the Windows credential store through WProtectedDataAgent. Also
    /// holds the access tokens issued per extension and, after GetRestApiInfo, the REST endpoints
    /// and user of an application token.
    /// </summary>
    internal class RefreshToken
    {
        /// <summary>Lifetime assumed for a refresh token whose server gave none.</summary>
        internal const int DEFAULT_LIFETIME_SECONDS = 8 * 3600;

        /// <summary>
        /// Shape of the persisted JSON record: the refresh token, its UTC expiry and the access
        /// tokens keyed by extension ID, with the empty string for none.
        /// </summary>
        [DataContract]
        internal class StoredToken
        {
            [DataMember(Name = "token")]
            public string Token { get; set; }

            [DataMember(Name = "expiry")]
            public DateTime Expiry { get; set; }

            [DataMember(Name = "access_tokens")]
            public Dictionary<string, StoredAccessToken> AccessTokens { get; set; }
        }

        /// <summary>
        /// SetAccessTokenPair stores whatever DateTime the caller gives, so Expiry may be local
        /// time or DateTime.MaxValue.
        /// </summary>
        [DataContract]
        internal class StoredAccessToken
        {
            [DataMember(Name = "token")]
            public string Token { get; set; }

            [DataMember(Name = "expiry")]
            public DateTime Expiry { get; set; }
        }

        /// <summary>
        /// Guards _memory, which all instances share, so a token saved through one RefreshToken is
        /// seen by any other made for the same host and client.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Keys come from Key; the case-insensitive comparer also makes client IDs that differ only
        /// in case share one entry.
        /// </summary>
        private static readonly Dictionary<string, StoredToken> _memory = new Dictionary<string, StoredToken>(StringComparer.OrdinalIgnoreCase);

        internal string HostUri { get; private set; }
        internal string RegisteredClientID { get; private set; }

        /// <summary>
        /// Both go through Load on every access, so they reflect a token saved by another instance
        /// or found in the credential store; with no record they give an empty string and
        /// DateTime.MinValue.
        /// </summary>
        internal string Token { get { return Load()?.Token ?? string.Empty; } }
        internal DateTime Expiry { get { return Load()?.Expiry ?? DateTime.MinValue; } }

        internal int LastReturnCode { get; private set; }
        internal string LastRequestResponse { get; private set; }

        internal string RestApiBaseUri { get; private set; }
        internal string CustomerRestEndPoint { get; private set; }
        internal string UserId { get; private set; }
        internal string UserName { get; private set; }
        internal string PreferredLibrary { get; private set; }
        internal string UserEmail { get; private set; }
        internal string AppBaseUri { get; private set; }
        internal string RestApiVersion { get; private set; }
        internal string RestApiJsonData { get; private set; }
        internal string RestUserMeJsonData { get; private set; }

        internal RefreshToken(string hostUri) : this(hostUri, null)
        {
        }

        internal RefreshToken(string hostUri, string registeredClientID)
        {
            HostUri = hostUri;
            RegisteredClientID = registeredClientID;
        }

        /// <summary>
        /// Host "Srv.Corp" with client "c1" gives "srv.corp|c1", and with no client "srv.corp|";
        /// new Uri throws on a relative or malformed hostUri.
        /// </summary>
        private static string Key(string hostUri, string registeredClientID)
        {
            return new Uri(hostUri).DnsSafeHost.ToLowerInvariant() + "|" + (registeredClientID ?? string.Empty);
        }

        internal static bool IsTokenPersistModeMachine()
        {
            return WLoginOptions.TokenMachinePersist;
        }

        /// <summary>
        /// A missing or empty token counts as expired. The margin pulls the deadline forward: with
        /// 300 seconds, a token expiring at 10:04 UTC is already expired at 10:00, since 10:05 is
        /// past 10:04.
        /// </summary>
        internal bool IsExpired(int marginInSeconds)
        {
            var stored = Load();
            if (stored == null || string.IsNullOrEmpty(stored.Token))
                return true;
            return stored.Expiry <= DateTime.UtcNow.AddSeconds(marginInSeconds);
        }

        /// <summary>
        /// The credential store is read only when memory has no entry and TokenCaching is on; a
        /// parsed record is then cached, so later reads skip the store.
        /// </summary>
        private StoredToken Load()
        {
            string key = Key(HostUri, RegisteredClientID);
            lock (_lock)
            {
                if (_memory.TryGetValue(key, out var stored))
                    return stored;
            }

            if (!WLoginOptions.TokenCaching)
                return null;

            try
            {
                // Reads by host and client; the stored user name is discarded. A record that
                // parses to null is returned uncached, and any exception is logged and gives null,
                // so callers treat the host as signed out.
                if (WProtectedDataAgent.Load(WConstants.ADFS.TARGET_REFRESH_TOKEN, HostUri, RegisteredClientID, out _, out string data) &&
                    !string.IsNullOrEmpty(data))
                {
                    var stored = WRestJsonConvert.FromJsonString<StoredToken>(data);
                    if (stored != null)
                    {
                        lock (_lock)
                        {
                            _memory[key] = stored;
                        }
                    }
                    return stored;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("failed to load the refresh token: " + ex.Message, nameof(Load));
            }
            return null;
        }

        /// <summary>
        /// Memory is updated first and unconditionally, so the token stays usable in this process
        /// even when caching is off or persisting fails; persisting failures are only logged.
        /// </summary>
        private void Store(StoredToken stored)
        {
            lock (_lock)
            {
                _memory[Key(HostUri, RegisteredClientID)] = stored;
            }

            if (!WLoginOptions.TokenCaching)
                return;

            try
            {
                WProtectedDataAgent.Persist(WConstants.ADFS.TARGET_REFRESH_TOKEN, HostUri, Environment.UserName,
                    RegisteredClientID, WRestJsonConvert.ToJsonString(stored));
            }
            catch (Exception ex)
            {
                Logger.LogMessage("failed to persist the refresh token: " + ex.Message, nameof(Store));
            }
        }

        /// <summary>
        /// Rejects an empty token. A new record starts with no access tokens, so saving a refresh
        /// token drops those of the previous one; expiry is UTC now plus the lifetime, 28800
        /// seconds by default.
        /// </summary>
        internal bool Save(string token, int lifetimeInSeconds)
        {
            if (string.IsNullOrEmpty(token))
                return false;

            Store(new StoredToken
            {
                Token = token,
                Expiry = DateTime.UtcNow.AddSeconds(lifetimeInSeconds),
                AccessTokens = new Dictionary<string, StoredAccessToken>()
            });
            return true;
        }

        /// <summary>Forgets the refresh tokens of the host, in memory and in the credential store.</summary>
        internal static void Reset(string hostUri)
        {
            // Returns before Key would be handed something that is not a well-formed absolute URI.
            if (!Uri.IsWellFormedUriString(hostUri, UriKind.Absolute))
                return;

            // Key with a null client already ends in one bar, so prefix is the lowercased host
            // plus "|", which every client entry of that host starts with.
            string prefix = Key(hostUri, null).TrimEnd('|') + "|";
            List<string> clients;
            lock (_lock)
            {
                // Collects this host's client IDs and removes their memory entries under the lock;
                // the credential-store deletes then run outside it.
                clients = _memory.Keys.Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    .Select(k => k.Substring(prefix.Length)).ToList();
                foreach (var client in clients)
                    _memory.Remove(prefix + client);
            }
            // The no-client entry is always deleted from the store, even when it was not in
            // memory: memory holding only "c1" leads to deletes for "c1" and for null.
            if (!clients.Contains(string.Empty))
                clients.Add(string.Empty);

            foreach (var client in clients)
            {
                // A failed delete is logged and the loop goes on with the next client.
                try
                {
                    WProtectedDataAgent.Delete(WConstants.ADFS.TARGET_REFRESH_TOKEN, hostUri, Environment.UserName,
                        string.IsNullOrEmpty(client) ? null : client);
                }
                catch (Exception ex)
                {
                    Logger.Debug("failed to delete the refresh token: " + ex.Message, nameof(Reset));
                }
            }
        }

        /// <summary>
        /// Shared tail of every sign-in. On 200 with a token it clears the error text and saves the
        /// token for DEFAULT_LIFETIME_SECONDS; otherwise it copies WRestLogin.LastError and leaves
        /// the stored token as it was.
        /// </summary>
        private bool Exchange(int code, string token)
        {
            LastReturnCode = code;
            if (code != Constants.HTTP_OK_200 || string.IsNullOrEmpty(token))
            {
                LastRequestResponse = WRestLogin.LastError;
                return false;
            }
            LastRequestResponse = string.Empty;
            return Save(token, DEFAULT_LIFETIME_SECONDS);
        }

        internal bool FromKerberosToken(string kerberosToken)
        {
            return Exchange(WRestLogin.KerberosLogin(HostUri, kerberosToken, out string token), token);
        }

        internal bool FromSamlToken(string samlToken)
        {
            return Exchange(WRestLogin.SamlLogin(HostUri, samlToken, out string token), token);
        }

        internal bool FromNetworkLogin(string domainUserId, string password)
        {
            return Exchange(WRestLogin.NetworkLogin(HostUri, domainUserId, password, out string token), token);
        }

        internal bool FromVirtualLogin(string userId, string password)
        {
            return Exchange(WRestLogin.VirtualLogin(HostUri, userId, password, out string token), token);
        }

        /// <summary>
        /// Trades the OAuth2 authorization code for a refresh token; the access token that comes
        /// with it is kept for the extension.
        /// </summary>
        internal bool FromOAuth2(IWOauth2 oauth, string extensionId)
        {
            int code = WRestLogin.OauthLogin(HostUri, oauth, out string refreshToken, out string accessToken);
            // Exchange saves the refresh token first, which replaces the record and its access
            // tokens; only after that can SetAccessTokenPair, which needs a loaded record, add
            // this extension's token.
            if (!Exchange(code, refreshToken))
                return false;
            // DateTime.MaxValue gives this access token no expiry date.
            SetAccessTokenPair(extensionId, accessToken, DateTime.MaxValue);
            return true;
        }

        internal (string, DateTime)? GetAccessTokenPair(string extensionId)
        {
            var stored = Load();
            // A null extensionId reads the entry under the empty string; null comes back when
            // there is no record, no dictionary or no entry.
            if (stored?.AccessTokens == null || !stored.AccessTokens.TryGetValue(extensionId ?? string.Empty, out var pair))
                return null;
            return (pair.Token, pair.Expiry);
        }

        /// <summary>The expiry is local time, as GetAppToken gives it.</summary>
        internal bool SetAccessTokenPair(string extensionId, string accessToken, DateTime expiry)
        {
            // Fails when no refresh token is loaded. Load returns the record held in memory, so
            // the change lands there, and Store then persists the whole record.
            var stored = Load();
            if (stored == null)
                return false;
            if (stored.AccessTokens == null)
                stored.AccessTokens = new Dictionary<string, StoredAccessToken>();
            stored.AccessTokens[extensionId ?? string.Empty] = new StoredAccessToken { Token = accessToken, Expiry = expiry };
            Store(stored);
            return true;
        }

        internal bool RemoveAccessTokenPair(string extensionId)
        {
            var stored = Load();
            // Returns false, and writes nothing, when the record or the entry is missing.
            if (stored?.AccessTokens == null || !stored.AccessTokens.Remove(extensionId ?? string.Empty))
                return false;
            Store(stored);
            return true;
        }

        /// <summary>
        /// Reads /api with the application token for the REST base (version v2), then the customer
        /// endpoint's users/me for the user. With checkCompatibility the server must offer v2.
        /// </summary>
        internal bool GetRestApiInfo(string appToken, bool enableAnalytics, bool checkCompatibility)
        {
            // Each request overwrites LastReturnCode; a failed request leaves WRestLogin.LastError
            // as the message.
            int code = WRestLogin.PostLoginApi(HostUri, appToken, out JsonApiOutput api, out string apiJson);
            LastReturnCode = code;
            if (code != Constants.HTTP_OK_200 || api?.Data == null)
            {
                LastRequestResponse = WRestLogin.LastError;
                return false;
            }

            var versions = api.Data.Versions ?? new JsonApiVersion[0];
            // Picks the version named v2 in any case. Without checkCompatibility the last listed
            // one is the fallback: versions v1 and v3 give v3, while with checkCompatibility the
            // same list fails.
            var version = versions.FirstOrDefault(v => string.Equals(v.Name, WConstants.Rest.VALUE_V2, StringComparison.OrdinalIgnoreCase));
            if (version == null && !checkCompatibility)
                version = versions.LastOrDefault();
            if (version == null || string.IsNullOrEmpty(version.Url))
            {
                // Code 1 marks a local failure, not an HTTP status.
                LastReturnCode = 1;
                LastRequestResponse = "the server offers no compatible REST API version";
                return false;
            }

            // These values stay set even if the users/me request below fails.
            RestApiJsonData = apiJson;
            RestApiBaseUri = version.Url.TrimEnd('/');
            RestApiVersion = version.Version;
            // A missing customer ID formats as empty, so the endpoint then ends in a slash.
            CustomerRestEndPoint = string.Format("{0}/{1}/{2}", RestApiBaseUri, WConstants.Rest.OP_CUSTOMERS, api.Data.User?.CustomerId);
            // The host URL that GetHostUrl derives from the REST base, without a trailing slash,
            // plus /work.
            AppBaseUri = UrlUtil.GetHostUrl(RestApiBaseUri).TrimEnd('/') + "/work";
            PreferredLibrary = api.Data.Work?.PreferredLibrary;
            UserEmail = api.Data.User?.Email;
            UserName = api.Data.User?.FullName;
            UserId = api.Data.User?.Id;

            code = WRestLogin.UserMe(CustomerRestEndPoint, appToken, out WRestLogin.JsonUserMeData me, out string meJson);
            LastReturnCode = code;
            if (code != Constants.HTTP_OK_200 || me?.Data == null)
            {
                LastRequestResponse = WRestLogin.LastError;
                return false;
            }

            RestUserMeJsonData = meJson;
            // Values from users/me override those from /api only when present: Id first, then
            // UserId, then the /api id; the preferred database replaces the library only when it
            // is non-empty.
            UserId = me.Data.Id ?? me.Data.UserId ?? UserId;
            UserName = me.Data.FullName ?? UserName;
            UserEmail = me.Data.Email ?? UserEmail;
            if (!string.IsNullOrEmpty(me.Data.PreferredDatabase))
                PreferredLibrary = me.Data.PreferredDatabase;
            LastRequestResponse = string.Empty;
            return true;
        }
    }
}
