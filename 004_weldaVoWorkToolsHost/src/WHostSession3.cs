/*
 * Extends the REST host session so it can also be passed wherever an IWWeldaVoServer is expected.
 * After each successful connect, OnConnect builds an inner server object if there is none yet. It
 * then copies the session's URL, REST endpoints and token into it, and sets the login user when
 * none is set. Many server members forward to that inner server, so they need a completed connect
 * first. Databases, captions and app types are fetched from its REST service on first read and
 * then kept.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Web.Script.Serialization;

using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using weldaVo.Utilities;

namespace weldaVo.Work.Tools.Host
{
    public class WHostSession3: WHostSession2, IWWeldaVoServer
    {
        // Embbed a IWServer in order to pass IWServer as argument in PickerFactories
        private IWWeldaVoServer _innerServer;
        /// <summary>
        /// Caption set filled by the first Captions read and returned from then on; nothing in this
        /// class clears it, not even Logout.
        /// </summary>
        private IWCaptionInfos _captionInfos;
        /// <summary>
        /// App type mapping; stays null while the REST call returns no JSON, so reads keep retrying
        /// until one succeeds.
        /// </summary>
        private IWAppTypes _appTypes;

        /// <summary>
        /// Getter-only and initialised to true; nothing in this class changes it.
        /// </summary>
        public bool CloudWeldaVo { get; } = true;

        public WHostSession3() { }

        public WHostSession3(string serverUrl) : base(serverUrl) { }

        /// <summary>
        /// The inner server is built or refreshed only when the base connect reports success, so a
        /// failed connect leaves its previous values in place.
        /// </summary>
        protected override bool OnConnect()
        {
            var ret = base.OnConnect();
            if (ret)
                InitializeInnerServer();

            return ret;
        }

        protected void InitializeInnerServer()
        {
            // Built only once; every connect refreshes its Url, endpoint and token values.
            if (_innerServer == null)
                _innerServer = new WWeldaVoServer(RegisteredClientID);
            _innerServer.Url = Url;
            _innerServer.RestUrl = RestHostUrl;
            _innerServer.CustomerRestEndPoint = CustomerRestEndPoint;
            _innerServer.Token = AuthToken;

            // The login user is set once and not refreshed on reconnect; Logout clears it so the
            // next user's details are taken on the following connect.
            if (LoginUser != null)
                return;

            LoginUser = new WUser
            {
                user_id = UserId,
                full_name = UserName,
                email = UserEmail,
                preferred_database= PreferredLibrary,
            };

            // Only a newly built user reaches the inner server; if LoginUser was already set, the
            // inner server keeps whatever user it had.
            _innerServer.LoginUser = LoginUser;
        }

        #region IWConnector
        /// <summary>
        /// The setter strips every trailing slash, so "host/api//" is stored as "host/api"; a null
        /// value throws because TrimEnd is called on it.
        /// </summary>
        public string Url { get { return _url; } set { _url = value.TrimEnd('/'); } }

        /// <summary>
        /// The getter reads this session's RestHostUrl, while the setter writes to the inner
        /// server, which exists only after InitializeInnerServer has run.
        /// </summary>
        public string RestUrl { get { return RestHostUrl; } set { _innerServer.RestUrl = value; } }

        /// <summary>
        /// Passes through to the base session, so both views share one value; the inner server
        /// receives a copy on each connect.
        /// </summary>
        public string CustomerRestEndPoint
        {
            get { return base.CustomerRestEndPoint; }
            set { base.CustomerRestEndPoint = value; }
        }

        // Note this is added for backward compatibility because IW COM has Token but RQA has AuthToken
        public object Token
        {
            get { return AuthToken; }

            set
            {
                // Non-string tokens are stored through ToString and null stays null; once the
                // inner server exists it gets the same string, so both copies agree.
                AuthToken = value?.ToString();

                if (_innerServer != null)
                    _innerServer.Token = AuthToken;
            }
        }

        // Note this is added for backward compatibility because IW COM has TokenExpiry but RQA has AuthTokenExpiry
        public DateTime TokenExpiry
        {
            get { return AuthTokenExpiry; }
            set { AuthTokenExpiry = value; }
        }

        public bool IsTokenExpired { get { return _innerServer.IsTokenExpired; } }


        #endregion

        #region IWWeldaVoServer

        public event EventHandler OnURLChanged;

        public IWEnumLoginType[] Authentication { get; set; }

        /// <summary>
        /// The first read fills both lists from the REST service through GetDatabases; later reads
        /// return the inner server's arrays.
        /// </summary>
        public string[] Databases
        {
            get
            {
                GetDatabases();
                return _innerServer.Databases;
            }
            set
            {
                _innerServer.Databases = value;
            }
        }

        // Not used RegionFS dataset here
        public string[] FarDatabases
        {
            get
            {
                GetDatabases();
                return _innerServer.FarDatabases;
            }
            set
            {
                _innerServer.FarDatabases = value;
            }
        }

        /// <summary>
        /// Null-conditional, so before the first connect this returns null instead of throwing.
        /// </summary>
        public string Display_name { get { return _innerServer?.Display_name; } }

        public IWEnumLoginType LoginType { get; set; }

        /// <summary>
        /// Only two states are reported: RestConnection when Connected is true, otherwise
        /// NoConnection.
        /// </summary>
        public IWEnumConnectionMode IsConnected
        {
            get
            {
                return Connected ? IWEnumConnectionMode.RestConnection : IWEnumConnectionMode.NoConnection;
            }
        }

        public bool IsReachable { get { return IsServerReachable; } }

        public IWUser LoginUser { get; set; }

        public string LoginUserID { get { return UserId; } }

        public IiClientV2 RestService { get { return _innerServer.RestService; } }

        public bool TokenExists
        {
            get
            {
                // True whenever the auth token is non-empty; it says nothing about expiry, which
                // IsTokenExpired reports.
                return !string.IsNullOrEmpty(AuthToken);
            }
        }

        public IWWeldaVoServer Clone()
        {
            throw new NotImplementedException();
        }

        public IWWeldaVoServer Clone(string extensionID)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public IWCaptionInfos Captions
        {
            get
            {
                return GetCaptionInfos();
            }
        }

        public IWOptionKeys SysConfigurations { get; }

        public IWAppTypes TypesMapping
        {
            get
            {
                GetAppTypes();
                return _appTypes;
            }
        }

        public bool DatabaseExists(string db)
        {
            return _innerServer.DatabaseExists(db);
        }

        public bool IsFarDatabase(string db)
        {
            return _innerServer.IsFarDatabase(db);
        }

        /// <summary>
        /// Does not contact the server; it gives the same answer as IsConnected from the current
        /// Connected flag.
        /// </summary>
        public IWEnumConnectionMode RecheckConnection()
        {
            return Connected ? IWEnumConnectionMode.RestConnection : IWEnumConnectionMode.NoConnection;
        }

        public void RefreshTokenIfExpired()
        {
            RenewAuthToken();
        }

        public void ForceRefreshToken()
        {
            // Revokes the current token first and then asks for a new one, whereas
            // RefreshTokenIfExpired only renews.
            RevokeAuthToken();
            RenewAuthToken();
        }

        public void UpdateAuthentication(IWEnumLoginType loginType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Maps Connect's result to 0 for success and -1 for failure, and copies LastErrorCode and
        /// LastError out in either case.
        /// </summary>
        public int AutoLogin(out int lastErrorCode, out string lastError, bool bSilentLogin = false)
        {
            var b = Connect();
            lastErrorCode = LastErrorCode;
            lastError = LastError;

            return b ? 0 : -1;
        }

        public void Logout()
        {
            Disconnect();
            LoginUser = null;
        }

        public IWOptionKeys GetSysConfig()
        {
            throw new NotImplementedException();
        }

        public IWServerCompatibilityChecker CompatibilityChecker { get { return _innerServer.CompatibilityChecker; } }

        public bool HasSameUserID(IWWeldaVoServer server)
        {
            return _innerServer.HasSameUserID(server);
        }

        public IWRestAgency RestAgency { get { return _innerServer.RestAgency; } }

        public int LastReachableStatus { get { return _innerServer.LastReachableStatus; } }

        public bool LoginCanceled { get { return _innerServer.LoginCanceled; } }

        public string CustomerID { get { return CustomerId; } }

        public event EventHandler ServerStatusChanged;

        public string PingUrl
        {
            get
            {
                return _innerServer.PingUrl;
            }
            set
            {
                _innerServer.PingUrl = value;
            }
        }

        public void SilentAuth()
        {
            throw new NotImplementedException();
        }

        public bool IsAnalyticsEnabled()
        {
            return _innerServer.IsAnalyticsEnabled();
        }
        #endregion

        /// <summary>
        /// On first use, runs a caption download against the inner server's REST service for the
        /// display name and preferred library, tagged with the current process id. It then keeps
        /// the captions the inner server now holds; later calls return that cached set.
        /// </summary>
        private IWCaptionInfos GetCaptionInfos()
        {
            if (_captionInfos != null)
                return _captionInfos;

            var download = new WCaptionConfig(_innerServer.RestService, Display_name, PreferredLibrary);
            var cookie = new WAdministrativeDownloadCookie { Server = _innerServer };
            download.ExecuteDownload(Process.GetCurrentProcess().Id, cookie);

            _captionInfos = _innerServer.Captions;
            return _captionInfos;
        }

        /// <summary>
        /// Returns at once when both lists are loaded; otherwise it asks the REST service again,
        /// and a nonzero return leaves both lists as they were.
        /// </summary>
        private void GetDatabases()
        {
            if (_innerServer.Databases != null && _innerServer.FarDatabases != null)
                return;

            ArrayList databases, farDatabases;
            string regionName;

            var ret = _innerServer.RestService.GetDatabasesWithRegion(out databases, out farDatabases, out regionName);
            if (ret != 0)
                return; // include an empty implemenation to be safe

            // iW required empty DL instead of null DL
            if (databases != null)
                _innerServer.Databases = (string[])databases.ToArray(typeof(string));

            // If the service returns databases but no far databases, FarDatabases stays null, so
            // the early return never fires and every later Databases read calls the service again.
            if (farDatabases == null)
                return;

            // ToArray(typeof(string)) expects every element of the ArrayList to be a string.
            _innerServer.FarDatabases = (string[])farDatabases.ToArray(typeof(string));
        }

        private void GetAppTypes()
        {
            if (_appTypes != null)
                return;

            string appTypeJson = string.Empty;

            object respMessage;
            // appTypeJson starts empty and is passed by ref, so it is still empty after the call
            // when no mapping arrived.
            _innerServer.RestService.GetAppTypes(PreferredLibrary, out respMessage, 0, 9999, ref appTypeJson);

            if (string.IsNullOrEmpty(appTypeJson))
                return;

            JavaScriptSerializer deserializer = new JavaScriptSerializer();
            // Deserialized into the concrete WAppTypes and kept, so later TypesMapping reads skip
            // the REST call.
            _appTypes = deserializer.Deserialize<WAppTypes>(appTypeJson);
        }
    }
}
