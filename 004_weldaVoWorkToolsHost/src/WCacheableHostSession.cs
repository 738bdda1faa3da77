/*
 * Lets a sign-in outlive one session object or process by keeping the url, token, expiry and
 * refresh token in a JSON file named from a cookie. Connecting tries the kept token first, then a
 * refresh, then a full sign-in, and saves the file whenever a new token is obtained. Start,
 * Terminate and IsRunning give the IWSessionCache integer codes on top of Connect and Disconnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// OAuth2 session kept on disk under its cookie (%LOCALAPPDATA%\weldaVo\Work\SessionCache\{cookie}.json):
    /// a session object given the same cookie signs in with the kept token, or with the kept
    /// refresh token once the token has timed out, and signs in anew only when neither works.
    /// Disconnect and Terminate sign out and drop the file.
    /// </summary>
    public class WCacheableHostSession : WHostSession2, IWSessionCache
    {
        /// <summary>
        /// Names the cache file, so sessions that share a cookie share one file.
        /// </summary>
        private readonly Guid _cookie;

        /// <summary>
        /// Without a server url, the url is taken from the cache file on the first load.
        /// </summary>
        public WCacheableHostSession(Guid cookie)
        {
            _cookie = cookie;
        }

        public WCacheableHostSession(Guid cookie, string serverUrl) : base(serverUrl)
        {
            _cookie = cookie;
        }

        private string CacheFile
        {
            get
            {
                return Path.Combine(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "weldaVo", "Work", "SessionCache", _cookie.ToString("N") + ".json");
            }
        }

        /// <summary>
        /// Returns 0 on success; otherwise the session's error code, or -1 when none was set.
        /// </summary>
        public int Start()
        {
            if (Connect())
                return 0;
            return LastErrorCode != 0 ? LastErrorCode : -1;
        }

        public int Terminate()
        {
            // A fresh object holds no token yet, so the kept one is loaded to let Disconnect sign
            // that session out.
            if (string.IsNullOrEmpty(AuthToken))
                LoadCache();
            return Disconnect() ? 0 : LastErrorCode;
        }

        /// <summary>
        /// 1 while the kept token is one the server accepts, else 0.
        /// </summary>
        public int IsRunning()
        {
            if (!LoadCache() || !IsConnected())
                return 0;
            return ReadApi() ? 1 : 0;
        }

        protected override bool OnConnect()
        {
            if (LoadCache())
            {
                // The kept token is used as it is only when the connection check passes and
                // ReadApi succeeds with it.
                if (IsConnected() && ReadApi())
                    return true;
                // A refused or timed-out token is renewed with the refresh token. The new token is
                // saved so that other holders of the cookie use it.
                if (!string.IsNullOrEmpty(RefreshToken) && RenewAuthToken() && ReadApi())
                {
                    SaveCache();
                    return true;
                }
                // Both kept tokens have failed, so they are cleared before the full sign-in.
                _authToken = null;
                RefreshToken = null;
            }

            if (!base.OnConnect())
                return false;

            // A full sign-in overwrites the file with the new tokens.
            SaveCache();
            return true;
        }

        protected override bool OnDisconnect()
        {
            bool result = base.OnDisconnect();
            // The file is dropped only when sign-out succeeds, so a failed sign-out leaves the
            // kept session in place.
            if (result && File.Exists(CacheFile))
                File.Delete(CacheFile);
            return result;
        }

        private bool LoadCache()
        {
            if (!File.Exists(CacheFile))
                return false;

            var cache = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(File.ReadAllText(CacheFile));
            // A file kept for another server, compared without case, is ignored and nothing is
            // taken from it.
            if (string.IsNullOrEmpty(_url))
                _url = cache["url"] as string;
            else if (!string.Equals(_url, cache["url"] as string, StringComparison.OrdinalIgnoreCase))
                return false;

            _authToken = cache["token"] as string;
            // Expiry is stored as DateTime ticks and comes back as the same date and time.
            _authTokenExpiry = new DateTime(Convert.ToInt64(cache["expiry"]));
            RefreshToken = cache["refresh_token"] as string;
            return true;
        }

        private void SaveCache()
        {
            // Creates the SessionCache folder on the first save; each save rewrites the whole
            // file.
            Directory.CreateDirectory(Path.GetDirectoryName(CacheFile));
            File.WriteAllText(CacheFile, new JavaScriptSerializer().Serialize(new Dictionary<string, object> {
                { "url", _url },
                { "token", _authToken },
                { "expiry", _authTokenExpiry.Ticks },
                { "refresh_token", RefreshToken }
            }));
        }
    }
}
