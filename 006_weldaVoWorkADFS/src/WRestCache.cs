/*
 * Keeps a lock-guarded, in-memory list of REST results keyed by host URI and entry type. The
 * entries are pre-login JSON responses, per-app login responses with a reference count, and
 * per-app logout tokens. Each add and lookup normalizes the host through GetValidatedHostUri.
 * Lookups go through GetCachedData, which returns a snapshot array and can purge expired matches
 * as it scans. Login entries live 60 seconds, pre-login entries 300 seconds, and logout entries
 * never expire. When Enabled is false, adds do nothing and lookups return empty, false or -1.
 * Clear empties the list and reads Enabled again from the options.
 */
namespace weldaVo.Work.ADFS
{
    using System;
    using System.Collections.Generic;

    class WRestCache
    {
        /// <summary>
        /// Shared state. Every read or change of this list, and of an entry's ReferenceCount, is
        /// made under _lock.
        /// </summary>
        protected readonly List<RestCacheData> _cache = new List<RestCacheData>();
        readonly Object _lock = new Object();

        internal class RestCacheData
        {
            public string HostUri { get; set; }
            public RestCacheType CacheType { get; set; }
            public DateTime Expiry { get; set; }

            /// <summary>
            /// The base match used when replacing an entry: same normalized host and same type.
            /// AppCacheData narrows it further.
            /// </summary>
            public virtual bool IsMatched(RestCacheData other)
            {
                return HostUri == other.HostUri && CacheType == other.CacheType;
            }

            /// <summary>
            /// Used by lookups. hostUri must already be normalized, because the comparison is exact
            /// and case-sensitive.
            /// </summary>
            public bool IsMatched(String hostUri, RestCacheType t)
            {
                return HostUri == hostUri && CacheType == t;
            }

            public virtual bool IsExpired
            {
                get
                {
                    // Compares the local clock with an Expiry that was also taken from
                    // DateTime.Now when the entry was added.
                    return DateTime.Now > Expiry;
                }
            }
        }

        internal class JsonResponseCacheData : RestCacheData
        {
            public string JsonResponse { get; set; }
        }

        internal class AppCacheData : RestCacheData
        {
            public string AppID { get; set; }

            /// <summary>
            /// Matches only another app entry with the same host, the same type and an exactly
            /// equal AppID. AddToCache uses this to find the entry it replaces.
            /// </summary>
            public override bool IsMatched(RestCacheData other)
            {
                AppCacheData o = other as AppCacheData;

                if (o == null)
                    return false;

                if (!base.IsMatched(other))
                    return false;

                return AppID == o.AppID;
            }

            /// <summary>
            /// The lookup match compares AppID alone and ignores case, unlike the exact match used
            /// for replacement.
            /// </summary>
            public bool IsMatched(String appId)
            {
                return String.Compare(AppID, appId, StringComparison.OrdinalIgnoreCase) == 0;
            }
        }

        internal class AppLoginCacheData : AppCacheData
        {
            public string Token { get; set; }
            public string LoginResponse { get; set; }
            /// <summary>
            /// Starts at 1 when the entry is added, goes up with each cached read and down with
            /// each release. The entry leaves the cache when it reaches 0.
            /// </summary>
            public int ReferenceCount { get; set; }

            /// <summary>
            /// Needs the app ID, in any case, and the exact token. A different token for the same
            /// app does not match.
            /// </summary>
            public Boolean IsMatched(String appId, String token)
            {
                if (!IsMatched(appId))
                    return false;

                return String.Equals(Token, token);
            }
        }

        internal class AppLogoutCacheData : AppCacheData
        {
            public string Token { get; set; }

            public Boolean IsMatched(String appId, String token)
            {
                if (!IsMatched(appId))
                    return false;

                return String.Equals(Token, token);
            }
        }

        /// <summary>
        /// Lifetimes in seconds: 300 for pre-login responses and 60 for app login responses.
        /// </summary>
        private const int
            DEFAULT_EXPIRATION_PERIOD = 300,
            APP_TOKEN_EXPIRATION_PERIOD = 60;

        internal enum RestCacheType
        {
            Unknown,
            PreLoginApi,
            AppLogin,
            AppLogout
        }

        /// <summary>
        /// Read once at construction and again on Clear, so option changes in between have no
        /// effect.
        /// </summary>
        public bool Enabled { get; private set; } = WLoginOptions.RestCache;

        public bool Any()
        {
            bool result;

            lock (_lock)
            {
                result = _cache.Count != 0;
            }

            return result;
        }

        public void AddPreLoginApiResponse(String hostUri, String response)
        {
            if (!Enabled)
                return;

            // Empty responses are never stored, so an empty string from the lookup means a miss or
            // a disabled cache.
            if (String.IsNullOrEmpty(response))
            {
                Logger.Debug("AddPreLoginApiResponse: abort, empty response string");
                return;
            }

            JsonResponseCacheData data = new JsonResponseCacheData()
            {
                HostUri = GetValidatedHostUri(hostUri),
                CacheType = RestCacheType.PreLoginApi,
                Expiry = DateTime.Now.AddSeconds(DEFAULT_EXPIRATION_PERIOD),
                JsonResponse = response
            };

            // Replacing first removes an older entry for the same host, so adding through this
            // method keeps one pre-login response per host.
            AddToCache(data, true);
        }

        private void AddToCache(RestCacheData data, bool removeExisting)
        {
            // The removal and the add each take the lock on their own.
            if (removeExisting)
                RemoveFromCache(data);

            lock (_lock)
            {
                Logger.Debug(String.Format("add to cache, host: {0}, type: {1}, expiry: {2}", data.HostUri, data.CacheType, data.Expiry));
                _cache.Add(data);
            }
        }

        private void RemoveFromCache(RestCacheData data)
        {
            lock (_lock)
            {
                RestCacheData match = null;

                // Only the first matching entry is removed.
                foreach (var entry in _cache)
                {
                    if (entry.IsMatched(data))
                    {
                        match = entry;
                        break;
                    }
                }

                if (match != null)
                {
                    Logger.Debug(String.Format("remove cached data, host: {0}, type: {1}, expiry: {2}", match.HostUri, match.CacheType, match.Expiry));
                    _cache.Remove(match);
                }
            }
        }
        private String GetValidatedHostUri(String uri)
        {
            // Throws ArgumentOutOfRangeException for relative or malformed URIs, and for null.
            if (!Uri.IsWellFormedUriString(uri, UriKind.Absolute))
                throw new ArgumentOutOfRangeException("uri");

            return uri.ToLowerInvariant().TrimEnd('/');
        }

        public String GetCachedPreLoginApiResponse(String hostUri)
        {
            if (!Enabled)
                return String.Empty;

            Logger.Debug("GetCachedPreLoginApiResponse, host: " + hostUri);

            string result = String.Empty;

            // Takes the first unexpired match. Expired matches have already been purged by
            // GetCachedData.
            foreach (var item in GetCachedData(hostUri, RestCacheType.PreLoginApi))
            {
                JsonResponseCacheData data = item as JsonResponseCacheData;

                if (data != null)
                {
                    result = data.JsonResponse;
                    break;
                }
            }

            Logger.Debug("result: " + (String.IsNullOrEmpty(result) ? "empty" : "not empty"));

            return result;
        }

        /// <summary>
        /// With checkExpiry false, release and logout checks see entries past their Expiry and
        /// leave them in place.
        /// </summary>
        private RestCacheData[] GetCachedData(String hostUri, RestCacheType t, bool checkExpiry = true)
        {
            List<RestCacheData> cachedData = new List<RestCacheData>();
            string host = GetValidatedHostUri(hostUri);

            lock (_lock)
            {
                // Expired entries are collected and removed after the loop, because removing from
                // _cache while enumerating it would throw.
                List<RestCacheData> expired = new List<RestCacheData>();

                foreach (var entry in _cache)
                {
                    if (entry.IsMatched(host, t))
                    {
                        if (checkExpiry && entry.IsExpired)
                        {
                            expired.Add(entry);
                            continue;
                        }

                        Logger.Debug(String.Format("found candidate entry in Rest cache, host: {0}, type: {1}, expiry: {2}", entry.HostUri, entry.CacheType, entry.Expiry));
                        cachedData.Add(entry);
                    }
                }

                foreach (var item in expired)
                {
                    Logger.Debug(String.Format("remove expired entry in Rest cache, host: {0}, type: {1}, expiry: {2}", item.HostUri, item.CacheType, item.Expiry));
                    _cache.Remove(item);
                }
            }

            // Returns a copy of the matches so callers can iterate outside the lock. The entry
            // objects themselves are still shared.
            return cachedData.ToArray();
        }

        public void Clear()
        {
            lock (_lock)
            {
                _cache.Clear();
                Enabled = WLoginOptions.RestCache;
            }
        }

        public void AddAppLoginResponse(String hostUri, String appId, String token, String response)
        {
            if (!Enabled)
                return;

            // An empty token or response is skipped quietly, but a missing appId throws.
            if (String.IsNullOrEmpty(token))
            {
                Logger.Debug("AddAppLoginResponse: abort, empty token string");
                return;
            }

            if (String.IsNullOrEmpty(response))
            {
                Logger.Debug("AddAppLoginResponse: abort, empty response string");
                return;
            }

            if (String.IsNullOrEmpty(appId))
                throw new ArgumentNullException("appId");

            // Logs at most the first 8 characters of appId and token, followed by -....
            Logger.Debug(String.Format("AddAppLoginResponse, host: {0}, appId: {1}, token: {2}", hostUri, appId.Length > 8 ? appId.Substring(0, 8) + "-..." : appId, token.Length > 8 ? token.Substring(0, 8) + "-..." : token));

            // Adding again for the same host and an exactly equal AppID replaces the old entry.
            // This resets the count to 1 and sets a new 60-second expiry.
            AppLoginCacheData data = new AppLoginCacheData()
            {
                HostUri = GetValidatedHostUri(hostUri),
                CacheType = RestCacheType.AppLogin,
                Expiry = DateTime.Now.AddSeconds(APP_TOKEN_EXPIRATION_PERIOD),
                AppID = appId,
                Token = token,
                LoginResponse = response,
                ReferenceCount = 1 
            };

            AddToCache(data, true);
        }

        public String GetCachedAppLoginResponse(String hostUri, String appId)
        {
            if (!Enabled)
                return String.Empty;

            if (String.IsNullOrEmpty(appId))
                throw new ArgumentNullException("appId");

            Logger.Debug("GetCachedAppLoginResponse, host: " + hostUri + ", appId: " + (appId.Length > 8 ? appId.Substring(0, 8) + "-..." : ""));

            string result = String.Empty;

            // Only unexpired entries are served. An expired one is purged here even if it still
            // holds references.
            foreach (var item in GetCachedData(hostUri, RestCacheType.AppLogin))
            {
                AppLoginCacheData data = item as AppLoginCacheData;

                if (data != null && data.IsMatched(appId))
                {
                    result = data.LoginResponse;

                    int count;
                    // The count changes under the lock because the entry taken from the snapshot
                    // is still shared.
                    lock (_lock)
                    {
                        count = ++data.ReferenceCount;
                    }

                    Logger.Debug(String.Format("add reference to the cached data entry, count: {0}", count));
                    break;
                }
            }

            Logger.Debug("result: " + (String.IsNullOrEmpty(result) ? "empty" : "not empty"));

            return result;
        }

        /// <summary>
        /// Returns the remaining count, or -1 when the cache is disabled or no entry matches this
        /// app and token. Example: adding sets 1, two cached reads raise it to 3, and three
        /// releases bring it to 0, which removes the entry.
        /// </summary>
        public int ReleaseCachedAppLoginResponse(String hostUri, String appId, String token)
        {
            if (!Enabled)
                return -1;

            if (String.IsNullOrEmpty(appId))
                throw new ArgumentNullException("appId");

            if (String.IsNullOrEmpty(token))
                throw new ArgumentNullException("token");

            Logger.Debug(String.Format("ReleaseCachedAppLoginResponse, host: {0}, appId: {1}, token: {2}", hostUri, appId.Length > 8 ? appId.Substring(0, 8) + "-..." : appId, token.Length > 8 ? token.Substring(0, 8) + "-..." : token));

            int refCount = -1;

            // Expiry is not checked here, so a reference can still be released after the entry
            // expires, as long as no read has purged it.
            foreach (var item in GetCachedData(hostUri, RestCacheType.AppLogin, false))
            {
                AppLoginCacheData data = item as AppLoginCacheData;

                if (data != null && data.IsMatched(appId, token))
                {
                    bool removed = false;

                    lock (_lock)
                    {
                        refCount = --data.ReferenceCount;

                        if (refCount == 0)
                        {
                            // The snapshot holds the same objects as _cache, so removing item
                            // removes the shared entry.
                            _cache.Remove(item);
                            removed = true;
                        }
                    }

                    Logger.Debug("matched data " + (removed ? "" : "not ") + "removed from cache");

                    break;
                }
            }

            Logger.Debug(String.Format("remaining reference count: {0}", refCount));

            return refCount;
        }

        public void AddAppLogoutToken(String hostUri, String appId, String token)
        {
            if (!Enabled)
                return;

            if (String.IsNullOrEmpty(token))
            {
                Logger.Debug("AddAppLogoutToken: abort, empty token string");
                return;
            }

            if (String.IsNullOrEmpty(appId))
                throw new ArgumentNullException("appId");

            Logger.Debug(String.Format("AddAppLogoutToken, host: {0}, appId: {1}, token: {2}", hostUri, appId.Length > 8 ? appId.Substring(0, 8) + "-..." : appId, token.Length > 8 ? token.Substring(0, 8) + "-..." : token));

            // Logout tokens never expire and are added without replacing anything. Each call adds
            // another entry, which stays until Clear.
            AppLogoutCacheData data = new AppLogoutCacheData()
            {
                HostUri = GetValidatedHostUri(hostUri),
                CacheType = RestCacheType.AppLogout,
                Expiry = DateTime.MaxValue,
                AppID = appId,
                Token = token
            };

            AddToCache(data, false);
        }

        public bool IsAppLogoutTokenCached(String hostUri, String appId, String token)
        {
            if (!Enabled)
                return false;

            if (String.IsNullOrEmpty(appId))
                throw new ArgumentNullException("appId");

            if (String.IsNullOrEmpty(token))
                throw new ArgumentNullException("token");

            Logger.Debug(String.Format("IsAppLogoutTokenCached, host: {0}, appId: {1}, token: {2}", hostUri, appId.Length > 8 ? appId.Substring(0, 8) + "-..." : appId, token.Length > 8 ? token.Substring(0, 8) + "-..." : token));

            bool result = false;

            // A match needs the host, the app ID in any case and the exact token.
            foreach (var item in GetCachedData(hostUri, RestCacheType.AppLogout, false))
            {
                AppLogoutCacheData data = item as AppLogoutCacheData;

                if (data != null && data.IsMatched(appId, token))
                {
                    result = true;
                    break;
                }
            }

            Logger.Debug(String.Format("result: {0}", result));

            return result;
        }
    }
}
