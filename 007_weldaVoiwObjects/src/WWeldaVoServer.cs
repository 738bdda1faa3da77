/*
 * Wraps one document-management server connection for COM callers: it holds the URL, token, login
 * types and database lists, and hands REST work to a client object that is created by reflection
 * in the constructor, or later by ValidateRestService when no client exists. A separate wrapper
 * tracks reachability. Its probe URL is kept in step with Url and PingUrl, and its status events
 * are raised again as this object's ServerStatusChanged. Configuration, captions and type mappings
 * come from JSON files in a per-server local folder. When a file is missing, a download is
 * requested over an IPC pipe, and parsed data is reused until the file's write time changes.
 * AutoLogin adds a throttle on repeated failures, a short cool-down after a cancel and a
 * reachability check before it calls the client.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Represents weldaVo server object in COM
    /// </summary>
    [ComVisible(true)]
    [Guid("9FCBF14E-06E5-45E7-97C4-512394731340")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WWeldaVoServer")]
    public class WWeldaVoServer : WConnector, IWWeldaVoServer, IDisposable
    {
        /// <summary>
        /// reachability status of the server
        /// </summary>
        private readonly IWServerReachableWrapper _connectionStatus;
        /// <summary>
        /// Time of the latest counted non-silent AutoLogin failure. AutoLogin resets _failedCount
        /// once 20 minutes have passed since this time. MinValue means no failure is recorded, and
        /// the Url setter puts it back to MinValue when the server changes.
        /// </summary>
        private DateTime _lastFailedTime = DateTime.MinValue;
        /// <summary>
        /// caches the server.caption file for language translation
        /// </summary>
        private string _captionsCache = string.Empty;
        /// <summary>
        /// Client
        /// </summary>
        private IiClientV2 _restService;
        /// <summary>
        /// Databases on this server, cached to avoid excessive calls to server
        /// </summary>
        private string[] _dbs;
        /// <summary>
        /// Far database names. GetDatabases fills this together with _dbs, and every place that
        /// clears _dbs clears this too.
        /// </summary>
        private string[] _farDbs;
        /// <summary>
        /// Port, default is 443
        /// </summary>
        private int _port;
        /// <summary>
        /// login type is initialized
        /// </summary>
        private bool _initLoginType;
        /// <summary>
        /// database list are retrieved from server
        /// </summary>
        private bool _initGetDB;
        /// <summary>
        /// the number of login attempts that failed for some combination of URL/auth/DB
        /// </summary>
        private long _failedCount;
        /// <summary>
        /// LogIn is canceled 
        /// </summary>
        private bool _isCanceled;
        /// <summary>
        /// return the date time of last cancel
        /// </summary>
        private DateTime _lastCancelTime;

        /// <summary>
        /// save the caption file on server to the right directory
        /// </summary>
        private IWCaptionInfos _captionInfos;

        /// <summary>
        /// server caption file
        /// </summary>
        private const string USER_CAPTION_PATH = @"user\{0}";
        /// <summary>
        /// The caption file name is prefixed with the UI culture's LCID. For example, LCID 1033
        /// gives "1033.imCaptions.json" inside the per-server user folder.
        /// </summary>
        private const string CAPTION_FILE_PATH = @"imCaptions.json";

        /// <summary>
        /// save the configuration file on server to the right directory
        /// </summary>
        private const string CONFIGURATION_FILE_PATH = @"imSysConfigs.json";
        /// <summary>
        /// The type-mapping cache file sits in the same per-server folder as the system
        /// configuration file.
        /// </summary>
        private const string TYPE_MAPPING_FILE = @"typeMapping.config";
        /// <summary>
        /// Global User configurations
        /// </summary>
        protected IWOptionKeys _sysConfig;
        /// <summary>
        /// configuration files on server
        /// </summary>
        private string _sysConfigCache;
        /// <summary>
        /// The raw deserialized type mapping. Its data count decides whether the cached mapping
        /// still counts as loaded.
        /// </summary>
        private WAppTypes _appTypes;
        /// <summary>
        /// _appTypes wrapped together with the REST client. TypesMapping returns this, and it is
        /// rebuilt on every successful parse of the mapping file.
        /// </summary>
        private WAppTypesEx _appTypesEx;
        /// <summary>
        /// Full path of the type-mapping cache file. It is computed on first use and then kept.
        /// </summary>
        private string _typeMappingCache;
        /// <summary>
        /// Write times of the cache files when they were last parsed. GetConfigurationFromCache
        /// skips re-parsing when the file's current time equals this value and the parsed data is
        /// non-empty.
        /// </summary>
        private DateTime _lastSysConfigTime;
        private DateTime _lastCaptionConfigTime;
        private DateTime _lastTypeMappingTime;
        /// <summary>
        /// Created on first use by CompatibilityChecker and then reused.
        /// </summary>
        private IWServerCompatibilityChecker _compatibilityChecker;
        /// <summary>
        /// Data agency built on _restService in CreateiClientInstance. It is disposed together with
        /// this object.
        /// </summary>
        private IWRestAgency _restDataService;

        /// <summary>
        /// Leaves the readonly _connectionStatus null and creates no REST client. Only the other
        /// constructor assigns the wrapper, although setters can still create a client through
        /// ValidateRestService.
        /// </summary>
        protected WWeldaVoServer() { }

        /// <summary>
        /// Constructor
        /// </summary>
        public WWeldaVoServer(string extensionID)
        {
            // The wrapper has to exist before any Url assignment, because SetConnectionStatusUrl
            // and ResetConnectionStatusUrl write to it.
            _connectionStatus = WServerReachableFactory.CreateWrapper();
            // Dispose(bool) removes this subscription before it disposes the wrapper.
            _connectionStatus.ServerStatusChanged += OnServerStatusChanged;
            // If reflection fails, _restService stays null and the exception is only logged.
            // Setters that call ValidateRestService try to create the client again later.
            CreateiClientInstance(extensionID);
        }

        /// <summary>
        /// Settable factory. Callers that go through Create get whatever implementation it
        /// currently returns; by default that is a new WWeldaVoServer for the given extension ID.
        /// </summary>
        public static Func<string, IWWeldaVoServer> Create { get; set; } =
            (extensionID) => new WWeldaVoServer(extensionID);

        /// <summary>
        /// Fired to indicate the reachability or connectivity status has changed.
        /// </summary>
        public event EventHandler ServerStatusChanged;

        /// <summary>
        /// Raises the wrapper's event again with this server as the sender, so subscribers see the
        /// server and not the wrapper.
        /// </summary>
        private void OnServerStatusChanged(object sender, EventArgs e)
        {
            ServerStatusChanged?.Invoke(this, e);
        }

        /// <summary>
        /// When set, and its host ends with the server's host, SetConnectionStatusUrl probes this
        /// URL instead of Url. A successful AutoLogin sets it from the app features.
        /// </summary>
        public string PingUrl { get; set; }

        /// <summary>
        /// implement of base class <c>WConnector</c>
        /// </summary>
        public override string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                // The client must exist before the code below reads or writes its properties.
                ValidateRestService();
                if (base.Url?.TrimEnd('/') != value?.TrimEnd('/'))
                {
                    _dbs = null;
                    _farDbs = null;
                    if (_restService != null)
                    {
                        // A new server starts with no login type on the client. Authentication is
                        // cleared as well, so GetFirstAuthentication would also yield no
                        // authentication until something sets it again.
                        _restService.LoginType = IWEnumLoginType.IWNoAuthentication;
                    }
                    Authentication = null;
                    // Lets GetDatabases query the new server instead of stopping at its one-time
                    // flag.
                    _initGetDB = false;
                    _failedCount = 0;
                    _lastFailedTime = DateTime.MinValue;
                }
                base.Url = value;
                // Display_name is derived from Url, so clearing it here makes the next read
                // recompute it.
                _displayName = null;
                // Runs after the reset above, so a path marker in the new URL can put a single
                // implied login type into the cleared Authentication.
                ValidWebUrl(value);

                // Points the reachability probe at the new URL, or empties the probe URL when the
                // new URL is empty.
                SetConnectionStatusUrl(base.Url);

                // base.RestUrl is the base class's value, not the client's (the RestUrl getter
                // reports the client's). When the base value is empty, the client's RestUrl is
                // cleared too.
                if (string.IsNullOrEmpty(base.RestUrl))
                {
                    _restService.RestUrl = null;
                }
                if (string.IsNullOrEmpty(base.Url))
                {
                    _restService.ServerUrl = null;
                }
                else if (string.Compare(_restService.RestUrl, base.RestUrl, StringComparison.OrdinalIgnoreCase) != 0 ||
                         string.Compare(_restService.ServerUrl, base.Url, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    _restService.Initialize(base.RestUrl, base.Url, null, null);
                }
            }
        }

        /// <summary>
        /// implement of base class <c>WConnector</c>
        /// </summary>
        public override object Token
        {
            get
            {
                // Read from the client rather than base.Token, so a token refreshed inside the
                // client shows up here. The value is null when there is no client.
                return _restService?.Token;
            }
            set
            {
                // Kept on the base class and on the client, so both copies match after a set.
                base.Token = value;
                ValidateRestService();
                _restService.Token = value;
            }
        }

        /// <summary>
        /// implement of base class <c>WConnector</c>
        /// </summary>
        public override string CustomerRestEndPoint
        {
            get
            {
                // The value is null when no client exists; the setter creates one first.
                return _restService?.CustomerRestEndPoint;
            }
            set
            {
                ValidateRestService();
                _restService.CustomerRestEndPoint = value;
            }
        }

        /// <summary>
        /// implement of base class <c>WConnector</c>
        /// </summary>
        public override string RestUrl
        {
            get
            {
                // Reports the client's RestUrl, which can differ from base.RestUrl used in the Url
                // setter.
                return _restService?.RestUrl;
            }
            set
            {
                ValidateRestService();
                _restService.RestUrl = value;
            }
        }

        public override DateTime TokenExpiry
        {
            get
            {
                // Without a client the getter returns MinValue, i.e. no known expiry.
                if (_restService != null)
                {
                    return _restService.TokenExpires;
                }
                return DateTime.MinValue;
            }
            set
            {
                // Like Token, the value is stored on the base and on the client.
                base.TokenExpiry = value;
                ValidateRestService();
                _restService.TokenExpires = value;
            }
        }

        /// <summary>
        /// The allowed authentication type of this server
        /// </summary>
        public virtual IWEnumLoginType[] Authentication { get; set; }

        /// <summary>
        /// Cache for Display_name; null or empty means it is recomputed on the next read.
        /// </summary>
        private string _displayName = string.Empty;

        /// <summary>
        /// Gets a value indicating the Display name of this server.
        /// </summary>
        /// <value>The first segment of the URL, or default MyServer</value>
        public virtual string Display_name
        {
            get
            {
                // An empty Url gives an empty name, and nothing is cached.
                if (string.IsNullOrEmpty(Url))
                {
                    return string.Empty;
                }
                if (string.IsNullOrEmpty(_displayName))
                {
                    // The computed name also names the per-server config folder and the registry
                    // subkey read by IsOfflineTestingModeOn. Changing how it is derived moves
                    // both.
                    _displayName = UrlUtil.GetRelativeUrl(Url, true);
                }
                return _displayName;
            }
        }

        /// <summary>
        /// The user currently logged in on this server
        /// </summary>
        public virtual IWUser LoginUser
        {
            get
            {
                // Goes through the virtual RestService, so a derived class that overrides it
                // changes which client supplies the user.
                return RestService?.LoginUser;
            }
            set
            {
                ValidateRestService();
                RestService.LoginUser = value;
            }
        }

        /// <summary>
        /// The domain this server (Only works if DMS is set locally for this domain)
        /// </summary>
        public virtual string Domain
        {
            get
            {
                return _restService?.Domain;
            }
        }

        /// <summary>
        /// All databases on this server
        /// </summary>
        public virtual string[] Databases
        {
            get
            {
                // Fills _dbs on the first read while the server is reachable and connected.
                // Otherwise it returns whatever is cached, which can be null.
                GetDatabases();
                return _dbs;
            }
            set
            {
                // Setting this does not touch _initGetDB, so a later read while connected can
                // replace the value with the client's list.
                _dbs = value;
            }
        }

        public virtual string[] FarDatabases
        {
            get
            {
                GetDatabases();
                return _farDbs;
            }
            set
            {
                _farDbs = value;
            }
        }

        /// <summary>
        /// The current connection mode
        /// </summary>
        public virtual IWEnumConnectionMode IsConnected
        {
            get
            {
                // The registry offline-testing switch overrides every other check.
                if (IsOfflineTestingModeOn)
                {
                    return IWEnumConnectionMode.Disconnected;
                }
                // Without a token, the result is Disconnected when the server is unreachable,
                // Cancel after a cancelled login, and AuthenticationRequired otherwise.
                if (!TokenExists)
                {
                    if (!IsReachable)
                    {
                        return IWEnumConnectionMode.Disconnected;
                    }
                    if (_isCanceled)
                    {
                        return IWEnumConnectionMode.Cancel;
                    }
                    return IWEnumConnectionMode.AuthenticationRequired;
                }
                // With a token, an expired token or an unreachable server both give Disconnected,
                // not AuthenticationRequired.
                if (IsTokenExpired || !IsReachable)
                {
                    return IWEnumConnectionMode.Disconnected;
                }
                return IWEnumConnectionMode.Connected;
            }
        }

        /// <summary>
        /// if this server can be connected
        /// </summary>
        public virtual bool IsReachable
        {
            get
            {
                string selectedServerUrl;
                // IsSelectedUrlValid can copy RestUrl into Url, which runs the full Url setter as
                // a side effect.
                if (!IsSelectedUrlValid(out selectedServerUrl))
                {
                    return false;
                }

                // The probe URL is updated before the check so it follows the current Url and
                // PingUrl.
                SetConnectionStatusUrl(selectedServerUrl);

                if (IsOfflineTestingModeOn)
                {
                    return false;
                }

                // The actual probe is done by the wrapper.
                return _connectionStatus.IsServerReachable();
            }
        }

        public int LastReachableStatus
        {
            get
            {
                string selectedServerUrl;
                if (!IsSelectedUrlValid(out selectedServerUrl))
                {
                    return (int)IWEnumReachableStatus.NetworkError;
                }

                SetConnectionStatusUrl(selectedServerUrl);

                if (IsOfflineTestingModeOn)
                {
                    return (int)IWEnumReachableStatus.NetworkError;
                }

                // Read from the wrapper's LastReachableStatus. Unlike IsReachable, this getter
                // does not call IsServerReachable.
                int lrs = _connectionStatus.LastReachableStatus;
                Log.Debug($"LastReachableStatus: {lrs}");
                return lrs;
            }
        }

        /// <summary>
        /// if this server is connected
        /// </summary>
        public bool Connected
        {
            // Evaluates IsConnected in full on every read, including the registry lookup and the
            // reachability check.
            get { return IsConnected == IWEnumConnectionMode.Connected; }
        }

        public bool LoginCanceled
        {
            get { return _isCanceled; }
        }

        public virtual IiClientV2 RestService
        {
            get { return _restService; }
        }

        public virtual IWRestAgency RestAgency
        {
            get { return _restDataService; }
        }

        /// <summary>
        /// A flag of Session exist or not
        /// </summary>
        public bool TokenExists
        {
            get
            {
                // A token whose ToString() is empty counts the same as no token.
                if (Token != null && !string.IsNullOrEmpty(Token.ToString()))
                {
                    return true;
                }
                weldaVo.Utilities.Log.Info("WWeldaVoServer.TokenExists false");
                return false;
            }
        }

        /// <summary>
        /// The login type of this server
        /// </summary>
        public virtual IWEnumLoginType LoginType
        {
            get
            {
                // Without a client the login type is always no authentication.
                if (_restService == null)
                {
                    return IWEnumLoginType.IWNoAuthentication;
                }
                // After an explicit set, the client's value is returned as it is. Before that,
                // every read writes the first Authentication entry to the client, so changes to
                // Authentication show up until LoginType is assigned.
                if (_initLoginType)
                {
                    return _restService.LoginType;
                }
                _restService.LoginType = GetFirstAuthentication();
                return _restService.LoginType;
            }
            set
            {
                // Once set, later reads stop deriving the type from Authentication. Nothing in
                // this class sets the flag back to false.
                _initLoginType = true;
                ValidateRestService();
                _restService.LoginType = value;
                // A login type other than no authentication is moved to the front of
                // Authentication.
                if (_restService.LoginType != IWEnumLoginType.IWNoAuthentication)
                {
                    UpdateAuthentication(value);
                }
            }
        }

        /// <summary>
        /// get current user ID
        /// </summary>
        public string LoginUserID
        {
            get
            {
                return _restService?.UserID;
            }
        }

        /// <summary>
        /// The captions of this server
        /// </summary>
        public IWCaptionInfos Captions
        {
            get
            {
                // Loads only while _captionInfos is null. After one parse has created it, later
                // reads return the same object without checking the file time. While no file has
                // been parsed, every read tries again.
                if (_captionInfos == null)
                {
                    GetCaptions();
                }
                return _captionInfos;
            }
        }

        private void GetCaptions()
        {
            // The path field is passed by ref, so the path computed on first use is kept in
            // _captionsCache.
            GetConfigurationFromCache(EnumConfigType.CaptionConfigType, ref _captionsCache);
        }

        /// <summary>
        /// get weldaVo work configuration information by rest service.
        /// </summary>
        /// <returns>return the work server configurations.</returns>
        public virtual IWOptionKeys GetSysConfig()
        {
            // SysConfigurations reads the local cache file. Only when that gives null, meaning no
            // file was ever parsed, are the configurations asked for directly from the REST
            // client. A parsed but empty file leaves a non-null cleared collection, so no fallback
            // happens in that case.
            IWOptionKeys sysConfigs = SysConfigurations;
            if (sysConfigs == null)
            {
                Dictionary<string, string> configs;
                string errorMessage;
                // The fallback result is not stored in _sysConfig, so every call made without a
                // parsed cache repeats the request.
                if (RestService.GetConfigurations(out configs, out errorMessage) == (int)IWConnectionCode.SUCCESS)
                    sysConfigs = new WOptionKeys(configs);
            }

            return sysConfigs;
        }

        /// <summary>
        /// The Value of Work Option Keys which is configured in System Admin.
        /// </summary>
        public virtual IWOptionKeys SysConfigurations
        {
            get
            {
                // Rechecks the cache file on every read, but re-parses only when its write time
                // changed or the data is empty.
                GetConfigurations();
                return _sysConfig;
            }
        }

        public IWAppTypes TypesMapping
        {
            get
            {
                // Returns _appTypesEx, which is replaced only when the mapping file is parsed
                // again.
                GetTypeMapping();
                return _appTypesEx;
            }
        }
        //get server configurations
        private void GetConfigurations()
        {
            GetConfigurationFromCache(EnumConfigType.SystemConfigType, ref _sysConfigCache);
        }

        private void GetTypeMapping()
        {
            GetConfigurationFromCache(EnumConfigType.AppTypeMapping, ref _typeMappingCache);
        }

        protected string GetCaptionsCacheFileName()
        {
            // Locale.EffectiveLocale is preferred; when it is null, the current UI culture is
            // used.
            CultureInfo clientUiLanguage = Locale.EffectiveLocale ?? CultureInfo.CurrentUICulture;
            return Path.Combine(Path.Combine(SysWorkFolder.ConfigureFolder, string.Format(USER_CAPTION_PATH, Display_name)),
                $"{clientUiLanguage.LCID}.{CAPTION_FILE_PATH}");
        }

        /// <summary>
        /// Shared loader for the three config types. It fixes the path once through configCache and
        /// requests a download when the file is absent. It then checks the file again, skips work
        /// when the data is current, parses a temp copy, and returns once the type's data is
        /// non-empty. In every other outcome, End_GetConfigCache empties that type's data.
        /// </summary>
        private void GetConfigurationFromCache(EnumConfigType configType, ref string configCache)
        {
            Log.TraceEnter();
            // The path is computed only once. Because it contains Display_name, and the LCID for
            // captions, a later change of URL or UI language does not change the path held in the
            // field.
            if (string.IsNullOrEmpty(configCache))
            {
                Log.Debug("Retrieving the path to configuration file");
                configCache = GetConfigurationCacheFilePath(configType);
            }

            // The code treats a FileExists result of 0 as absent and 1 as present.
            if (FileUtil.FileExists(configCache) == 0)
            {
                Log.Debug("Requesting the download of configuration file");
                // The download request is made for the host URL as a whole, not for one file. The
                // second existence check below decides whether anything can be parsed on this
                // call.
                RequestConfigDownload(configType, configCache);
            }

            if (FileUtil.FileExists(configCache) == 1)
            {
                Log.Debug("The configuration file is found, checking the timestamps");
                FileInfo configFileInfo = new FileInfo(configCache);
                // The early return needs non-empty parsed data as well as an unchanged write time.
                // An empty or failed parse is therefore retried on the next call even when the
                // file time has not changed.
                switch (configType)
                {
                    case EnumConfigType.SystemConfigType:
                        if (_sysConfig?.Count > 0 && configFileInfo.LastWriteTime == _lastSysConfigTime)
                        {
                            Log.Debug("Returning cached configuration as timestamps match");
                            return;
                        }

                        _lastSysConfigTime = configFileInfo.LastWriteTime;
                        break;
                    case EnumConfigType.CaptionConfigType:
                        if ((_captionInfos?.Count > 0) && configFileInfo.LastWriteTime == _lastCaptionConfigTime)
                        {
                            return;
                        }

                        _lastCaptionConfigTime = configFileInfo.LastWriteTime;
                        break;
                    case EnumConfigType.AppTypeMapping:
                        if (_appTypes?.data?.Count > 0 && configFileInfo.LastWriteTime == _lastTypeMappingTime)
                        {
                            return;
                        }

                        _lastTypeMappingTime = configFileInfo.LastWriteTime;
                        break;
                }

                Log.Debug("The configuration file is newer than cached configuration");
                try
                {
                    string tempFile = FileUtil.GetTempFileName();
                    Log.Debug("Copying the configuration file to " + tempFile);
                    FileUtil.FileCopy(configCache, tempFile, true); //avoid write error if server sends the file too quick
                    using (StreamReader strReader = File.OpenText(tempFile))
                    {
                        if (strReader == null)
                        {
                            Log.Warn("Failed to read from temporary file " + tempFile);
                            FileUtil.DeleteFile(tempFile);
                            End_GetConfigCache(configType);
                            return;
                        }

                        Log.Debug("Opened temporary file for reading " + tempFile);
                        string jsonstr = strReader.ReadToEnd();
                        // An empty file clears this type's previously parsed data before
                        // returning.
                        if (string.IsNullOrEmpty(jsonstr))
                        {
                            Log.Warn("The configuration file is empty " + tempFile);
                            FileUtil.DeleteFile(tempFile);
                            End_GetConfigCache(configType);
                            return;
                        }

                        if (configType == EnumConfigType.SystemConfigType)
                        {
                            Log.Debug("Parsing JSON document from configuration file");
                            // System configuration expects a JSON object whose "data" node holds
                            // name/value pairs.
                            JObject o = JObject.Parse(jsonstr);
                            var data = o?.SelectToken("data");
                            if (data != null)
                            {
                                Log.Debug("Found the data node within JSON document");
                                // The existing collection is reused and cleared, so code holding a
                                // reference to _sysConfig sees the new values.
                                if (_sysConfig == null)
                                {
                                    _sysConfig = new WOptionKeys();
                                }
                                else
                                {
                                    _sysConfig.Clear();
                                }

                                Log.Debug("Enumerating configuration key-value pairs");
                                foreach (JToken token in data)
                                {
                                    JProperty prop = token as JProperty;
                                    // Non-property tokens are skipped, and for duplicate names the
                                    // first one wins. For example, {"data":{"A":"1","B":true}}
                                    // gives A="1" and B="True".
                                    if (prop != null && _sysConfig.ItemByName(prop.Name) == null)
                                    {
                                        _sysConfig.Add(prop.Name, prop.Value.ToString());
                                    }
                                }
                            }
                            else
                            {
                                Log.Warn("Failed to parse the configuration JSON");
                            }
                        }
                        else if (configType == EnumConfigType.CaptionConfigType)
                        {
                            // The caption list's data is handed to a new WCaptionInfos, which
                            // replaces the previous object.
                            object jsonData = JsonConvert.DeserializeObject(jsonstr, typeof(WCaptionInfoList));
                            _captionInfos = new WCaptionInfos((jsonData as WCaptionInfoList)?.data);
                        }
                        else if (configType == EnumConfigType.AppTypeMapping)
                        {
                            _appTypes = JsonConvert.DeserializeObject(jsonstr, typeof(WAppTypes)) as WAppTypes;
                            // The wrapper is rebuilt together with the raw mapping, so
                            // TypesMapping returns the new data.
                            _appTypesEx = new WAppTypesEx(_appTypes, RestService);
                        }
                    }

                    Log.Debug("Removing temporary file: " + tempFile);
                    FileUtil.DeleteFile(tempFile);
                }
                catch (Exception e)
                {
                    // Read or parse errors are logged and then reach the emptiness check below,
                    // which clears this type's data.
                    Log.PublishException(ExceptionType.EXCEPTION_ERROR, e, "read configure file: " + _sysConfigCache);
                }

                // The when-guards return only if this type's data is non-empty. Otherwise control
                // falls through to End_GetConfigCache; for example, a caption file with no entries
                // leaves _captionInfos existing but cleared.
                switch (configType)
                {
                    case EnumConfigType.CaptionConfigType when (_captionInfos?.Count > 0):
                    case EnumConfigType.SystemConfigType when (_sysConfig?.Count > 0):
                    case EnumConfigType.AppTypeMapping when (_appTypes?.data?.Count > 0):
                        return;
                }
            }
            else
            {
                Log.Warn("The configuration file is not available: " + configCache);
            }

            // Reached when the file is absent or the parse produced nothing. Stale data is emptied
            // instead of being kept.
            End_GetConfigCache(configType);
            Log.TraceExit();
        }

        private string GetConfigurationCacheFilePath(EnumConfigType configType)
        {
            Log.TraceEnter("Building the full path to configuration file");
            string configureFile;
            if (configType == EnumConfigType.CaptionConfigType)
            {
                configureFile = GetCaptionsCacheFileName();
            }
            else
            {
                configureFile = Path.Combine(SysWorkFolder.ConfigureFolder, string.Format(USER_CAPTION_PATH, Display_name));
                switch (configType)
                {
                    case EnumConfigType.SystemConfigType:
                        configureFile = Path.Combine(configureFile, CONFIGURATION_FILE_PATH);
                        break;
                    case EnumConfigType.AppTypeMapping:
                        configureFile = Path.Combine(configureFile, TYPE_MAPPING_FILE);
                        break;
                }
            }

            Log.TraceExit("Configuration file path: " + configureFile);
            return configureFile;
        }

        /// <summary>
        /// Empties the contents but keeps the objects. Null checks elsewhere still see them as
        /// present; for example, Captions will not reload a cleared, non-null _captionInfos.
        /// </summary>
        private void End_GetConfigCache(EnumConfigType configType)
        {
            switch (configType)
            {
                case EnumConfigType.SystemConfigType:
                    _sysConfig?.Clear();
                    break;
                case EnumConfigType.CaptionConfigType:
                    _captionInfos?.Clear();
                    break;
                case EnumConfigType.AppTypeMapping:
                    _appTypes?.data?.Clear();
                    break;
            }
        }

        /// <summary>
        /// Sends one message over a named pipe. Send failures are logged and swallowed, so the
        /// caller goes on to its existence check whatever happens.
        /// </summary>
        private void RequestConfigDownload(EnumConfigType configType, string configCache)
        {
            try
            {
                Log.Debug("Cached config file '" + configCache + "' does not exist, request to download from server");
                // HostUrl is this server's Url, and DownloadNow requests an immediate download.
                var downloadRequest = new WIPCDownloadRequest()
                {
                    HostUrl = Url,
                    DownloadNow = true
                };
                WIPCClient<WIPCDownloadRequest>.Send("weldaVo Work download service pipe", downloadRequest);
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.EXCEPTION_ERROR, e, $"request to download configuration: {configType}");
            }
        }

        /// <summary>
        /// To check if the <paramref name="db" /> is a valid database on this server
        /// </summary>
        /// <param name="db">database name</param>
        /// <remarks>This method is case-insensitive</remarks>
        /// <returns><c>true</c> if <paramref name="db" /> is valid, else <c>false</c></returns>
        public virtual bool DatabaseExists(string db)
        {
            Log.TraceEnter($"DatabaseExists::db: {db}");
            // The name "offline" is rejected in any letter case. Reading Databases can run
            // GetDatabases first, and the loop then walks the refreshed _dbs field with a
            // case-insensitive match.
            if (!string.IsNullOrEmpty(db) && string.Compare(db, "offline", StringComparison.OrdinalIgnoreCase) != 0 &&
                Databases?.Length > 0)
            {
                foreach (string item in _dbs)
                {
                    if (string.Compare(item, db, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        Log.TraceExit("true");
                        return true;
                    }
                }
            }

            Log.TraceExit($"DatabaseExists::db: {db}, return false");
            return false;
        }

        public virtual bool IsFarDatabase(string db)
        {
            Log.TraceEnter($"IsFarDatabase::db: {db}");
            // Same rules as DatabaseExists, applied to the far database list that GetDatabases
            // fills.
            if (!string.IsNullOrEmpty(db) && FarDatabases != null &&
                string.Compare(db, "offline", StringComparison.OrdinalIgnoreCase) != 0 &&
                FarDatabases?.Length > 0)
            {
                foreach (string item in _farDbs)
                {
                    if (string.Compare(item, db, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        Log.TraceExit("true");
                        return true;
                    }
                }
            }

            Log.TraceExit($"IsFarDatabase::db: {db}, return false");
            return false;
        }

        /// <summary>
        /// Updates the Authentication property with logintype
        /// </summary>
        /// <param name="loginType"></param>
        public virtual void UpdateAuthentication(IWEnumLoginType loginType)
        {
            // Moves loginType to the front and drops other copies of it and any no-authentication
            // entries. For example, [ADFS, Oauth2, NoAuth] with Oauth2 becomes [Oauth2, ADFS]. No
            // authentication as input leaves the list unchanged.
            if (loginType == IWEnumLoginType.IWNoAuthentication)
            {
                return;
            }

            if (Authentication == null || Authentication.Length == 0)
            {
                Authentication = new[] {loginType};
                return;
            }

            List<IWEnumLoginType> loginTypes = new List<IWEnumLoginType> {loginType};
            foreach (IWEnumLoginType iwlt in Authentication)
            {
                if (iwlt != loginType &&
                    iwlt != IWEnumLoginType.IWNoAuthentication)
                {
                    loginTypes.Add(iwlt);
                }
            }

            Authentication = loginTypes.ToArray();
        }

        /// <summary>
        /// Recheck and return the connection status with current url
        /// </summary>
        public virtual IWEnumConnectionMode RecheckConnection()
        {
            Log.Info("iwCommands.WWeldaVoServer RecheckConnection");
            // Without a wrapper no probe is possible, so AuthenticationRequired is returned.
            if (_connectionStatus == null)
            {
                return IWEnumConnectionMode.AuthenticationRequired;
            }
            // Clearing the probe URL first makes SetConnectionStatusUrl assign it again below,
            // even when it is the same URL as before.
            ResetConnectionStatusUrl();

            if (string.IsNullOrEmpty(Url))
            {
                return IWEnumConnectionMode.AuthenticationRequired;
            }

            // Only reachability is checked here; token state and the registry offline switch are
            // not. Connected therefore means reachable.
            SetConnectionStatusUrl(Url);
            if (!_connectionStatus.IsServerReachable())
            {
                return IWEnumConnectionMode.Disconnected;
            }

            return IWEnumConnectionMode.Connected;
        }

        /// <summary>
        /// Force refresh token
        /// </summary>
        public virtual void ForceRefreshToken()
        {
            Log.TraceEnter();
            if (_restService == null)
            {
                Log.Error("restService is null!");
                Log.TraceExit();
                return;
            }

            // After the refresh, the client's values go through the setters so the base class
            // holds the same token and expiry.
            _restService.RefreshToken();
            Token = _restService.Token;
            TokenExpiry = _restService.TokenExpires;
            Log.TraceExit();
        }

        /// <summary>
        /// Check if the token is expired, and refresh it if needed.
        /// </summary>
        public virtual void RefreshTokenIfExpired()
        {
            if (_restService == null)
            {
                Log.Error("restService is null!");
                return;
            }

            // Needs a token and a reachable server; any expiry decision is left to the client's
            // RefreshToken. Unlike ForceRefreshToken, the base copies of token and expiry are not
            // updated.
            if (!TokenExists || !IsReachable)
            {
                return;
            }

            _restService.RefreshToken();
        }

        /// <summary>
        /// Auto login, no prompt for login action
        /// </summary>
        public virtual int AutoLogin(out int lastErrorCode, out string lastError, bool bSilentLogin = false)
        {
            Log.TraceEnter($"silent_login: {bSilentLogin}");
            lastErrorCode = 0;
            lastError = string.Empty;
            // Each guard returns FAIL without contacting the server or changing any counter.
            if (_restService == null)
            {
                Log.Error("Missing RestService");
                Log.TraceExit();
                return (int) IWConnectionCode.FAIL;
            }

            if (string.IsNullOrEmpty(_restService.RestUrl))
            {
                Log.Error("Missing RestUrl");
                Log.TraceExit();
                return (int) IWConnectionCode.FAIL;
            }

            if (string.IsNullOrEmpty(_restService.ServerUrl))
            {
                Log.Error("Missing ServerUrl");
                Log.TraceExit();
                return (int) IWConnectionCode.FAIL;
            }

            //the count reset after 20 mintues

            if (_failedCount > 2)
            {
                // The throttle applies only after three or more counted failures and while the
                // client still reports an error. For example, if the third failure happens at
                // 10:00, calls before 10:20 return FAIL with the last error and do not contact the
                // server; from 10:20 on the counter resets and login goes ahead.
                if (_restService.LastErrorCode != (int)IWConnectionCode.SUCCESS
                    || _restService.LastHttpStatusCode != (int)HttpStatusCode.OK
                    || !string.IsNullOrEmpty(_restService.LastError))
                {
                    if (DateTime.Now >= _lastFailedTime.AddMinutes(20))
                    {
                        _failedCount = 0;
                    }
                    else
                    {
                        // The client's error code is preferred; the HTTP status is used when that
                        // code is SUCCESS.
                        lastErrorCode = _restService.LastErrorCode != (int)IWConnectionCode.SUCCESS
                            ? _restService.LastErrorCode
                            : _restService.LastHttpStatusCode;
                        lastError = _restService.LastError;
                        WProdCloudLog.Error("Attempt to login failed too many times, " +
                                            $"error code: {lastErrorCode}, description: {lastError}", true);

                        Log.TraceExit();
                        return (int) IWConnectionCode.FAIL;
                    }
                }
            }

            // Integrated login is replaced by no authentication. Going through the setter also
            // sets _initLoginType, so later reads stop deriving the type from Authentication.
            if (LoginType == IWEnumLoginType.IWIntegrated)
            {
                LoginType = IWEnumLoginType.IWNoAuthentication;
            }

            if (_isCanceled)
            {
                // Within 15 seconds of a user cancel, USER_CANCEL is returned without prompting
                // again; after that a login is attempted.
                if ((DateTime.Now - _lastCancelTime).TotalSeconds < 15)
                {
                    Log.TraceExit("last cancel was less then 15 secs ago");
                    return (int) IWConnectionCode.USER_CANCEL;
                }
            }

            // Only for silent logins. A probe runs only when the last status is not Reachable. The
            // failure sets lastErrorCode to NotReachable, leaves lastError empty and does not
            // count toward the throttle.
            if (bSilentLogin &&
                _connectionStatus.LastReachableStatus != (int)IWEnumReachableStatus.Reachable &&
                !_connectionStatus.IsServerReachable()
               )
            {
                lastErrorCode = (int)IWEnumReachableStatus.NotReachable;
                WProdCloudLog.Warn("Stopped silent login attempt, the server is not reachable", true);
                Log.TraceExit();
                return (int) IWConnectionCode.FAIL;
            }

            // The cancel flag is cleared whatever the result, and set again only when the result
            // is USER_CANCEL.
            int iReturn = _restService.AutoLogin(bSilentLogin);
            _isCanceled = false;
            if (iReturn != (int) IWConnectionCode.FAIL)
            {
                if (iReturn == (int) IWConnectionCode.USER_CANCEL)
                {
                    _isCanceled = true;
                    _lastCancelTime = DateTime.Now;
                }

                else //iReturn == (int) IWConnectionCode.SUCCESS
                {
                    IWAppFeature feature = RestAgency.SettingAgent.GetAppFeature();
                    if (feature.IpAddressAuthorization)
                    {
                        PingUrl = CustomerRestEndPoint.TrimEnd('/') + "/ping";
                        Log.Debug($"IP_Address_Authorization feature is enabled, " +
                                  $"check connection status via {PingUrl}");
                    }
                    else if (feature.CustomDomains)
                    {
                        PingUrl = RestHostUrl;
                        Log.Debug($"Custom_Domains feature is enabled, " +
                                  $"check connection status via {PingUrl}");
                    }
                    else
                    {
                        PingUrl = string.Empty;
                    }
                    // Applied again so the new PingUrl takes effect. The server is then marked
                    // reachable without waiting for a probe.
                    SetConnectionStatusUrl(Url);
                    _connectionStatus.SetReachable(true);
                    CloudWeldaVo = feature.CloudWeldaVo;
                }

                // Both success and cancel reset the failure counter and move the client's login
                // type to the front of Authentication.
                _failedCount = 0;
                UpdateAuthentication(_restService.LoginType);
            }
            else
            {
                _isCanceled = false;
                // Silent failures do not count toward the throttle and do not update
                // _lastFailedTime.
                if (!bSilentLogin)
                {
                    _failedCount++;
                    _lastFailedTime = DateTime.Now;
                }

                lastError = _restService.LastError;
                lastErrorCode = _restService.LastErrorCode;
                WProdCloudLog.Error("The server auto-login has failed (AutoLogin), " +
                                    $"error code: {lastErrorCode}, description: {lastError}", true);
            }

            Log.TraceExit($"{iReturn}");
            return iReturn;
        }

        public virtual void SilentAuth()
        {
            Log.TraceEnter();
            if (_restService == null)
            {
                Log.Error("Missing RestService");
                Log.TraceExit();
                return;
            }

            if (string.IsNullOrEmpty(_restService.RestUrl))
            {
                Log.Error("Missing RestUrl");
                Log.TraceExit();
                return;
            }

            if (string.IsNullOrEmpty(_restService.ServerUrl))
            {
                Log.Error("Missing ServerUrl");
                Log.TraceExit();
                return;
            }

            // Reading LoginType, when it has not been set explicitly, writes the first
            // Authentication entry to the client before SilentAuth runs.
            IWEnumLoginType loginType = LoginType;
            _restService.SilentAuth();
            Log.TraceExit();
        }

        /// <summary>
        /// Used to logout
        /// </summary>
        public virtual void Logout()
        {
            Log.TraceEnter();
            if (_restService == null)
            {
                Log.Error("Missing RestService");
                Log.TraceExit();
                return;
            }

            if (string.IsNullOrEmpty(_restService.RestUrl))
            {
                Log.Error("Missing RestUrl");
                Log.TraceExit();
                return;
            }

            // Logout is sent only with a token and a Connected state. Otherwise nothing is sent
            // and the local token is left as it is.
            if (TokenExists && IsConnected == IWEnumConnectionMode.Connected)
            {
                _restService.Logout();
            }

            Log.TraceExit();
        }

        /// <summary>
        /// get the databases from rest service
        /// </summary>
        private void GetDatabases()
        {
            // Returns early when there is no client, after a region query has already run
            // (_initGetDB), or when the last reachable status is not Reachable.
            if (_restService == null
                || _initGetDB || LastReachableStatus != (int) IWEnumReachableStatus.Reachable)
            {
                return;
            }

            try
            {
                // When not connected nothing changes and _initGetDB stays false, so a later read
                // tries again.
                if (Connected)
                {
                    // The client's own lists are used first. Only when the database list is null
                    // or empty is a region query made. That query sets _initGetDB even if it
                    // returns nothing, which stops further queries until Url changes.
                    _dbs = _restService.Databases;
                    _farDbs = _restService.FarDatabases;
                    if (_dbs == null || _dbs.Length == 0)
                    {
                        _restService.GetDatabasesWithRegion(out var dbs, out var farDbs, out string errorMessage);
                        _initGetDB = true;
                        if (dbs != null)
                        {
                            // The returned collections are converted to string arrays. A null
                            // collection leaves the current field unchanged.
                            _dbs = (string[]) dbs.ToArray(typeof(string));
                        }

                        if (farDbs != null)
                        {
                            _farDbs = (string[]) farDbs.ToArray(typeof(string));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.EXCEPTION_ERROR, e, "GetDatabases");
            }
        }

        /// <summary>
        /// get the first or default login type
        /// </summary>
        /// <returns></returns>
        private IWEnumLoginType GetFirstAuthentication()
        {
            // For example, [ADFS, Oauth2] gives ADFS, while a null or empty list gives no
            // authentication.
            return Authentication?.Length > 0 ? Authentication[0] : IWEnumLoginType.IWNoAuthentication;
        }

        /// <summary>
        /// Resets this object
        /// </summary>
        public virtual void Clear()
        {
            // Token and expiry are reset through their setters, which also update the client. Url,
            // _initGetDB and the failure counters are left unchanged.
            Authentication = null;
            Token = null;
            TokenExpiry = DateTime.MinValue;
            ResetConnectionStatusUrl();
            if (_restService != null)
            {
                _restService.RestUrl = string.Empty;
                _restService.ServerUrl = string.Empty;
            }

            _dbs = null;
            _farDbs = null;
        }

        /// <summary>
        /// Clones this ImServer object
        /// </summary>
        /// <returns></returns>
        public virtual IWWeldaVoServer Clone()
        {
            // Passing null makes the overload below reuse the current client's ExtensionID.
            return Clone(null);
        }

        /// <summary>
        /// Clones this ImServer object with extension ID
        /// </summary>
        /// <param name="extensionID"></param>
        /// <returns></returns>
        public virtual IWWeldaVoServer Clone(string extensionID)
        {
            if (string.IsNullOrEmpty(extensionID))
            {
                extensionID = RestService.ExtensionID;
            }

            // The clone gets the URLs, the database list and the authentication list, but no
            // token. Reading Databases here can query the server. Setting Url runs the full setter
            // on the new instance, and any Authentication it derives is overwritten below when
            // this server has one.
            IWWeldaVoServer server = new WWeldaVoServer(extensionID)
            {
                Url = Url,
                RestUrl = RestUrl,
                Databases = Databases?.Clone() as string[],
                TokenExpiry = DateTime.MinValue,
                Token = null,
            };
            if (Authentication != null)
            {
                server.Authentication = (Authentication.Clone() as IWEnumLoginType[]);
            }

            // ServerUrl is copied straight to the clone's client.
            server.RestService.ServerUrl = RestService.ServerUrl;
            return server;
        }

        /// <summary>
        /// Returns a shallow copy of the instance.
        /// </summary>
        public virtual WWeldaVoServer ShallowCopy()
        {
            // The copy shares this instance's REST client, reachability wrapper, agency and cached
            // objects. Disposing either one disposes the shared wrapper and agency.
            return (WWeldaVoServer) MemberwiseClone();
        }

        /// <summary>
        /// dispose the instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer work remains after an explicit dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// dispose the instance and set the isDisposed variable
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            Log.TraceEnter();
            if (disposing)
            {
                try
                {
                    _dbs = null;
                    _farDbs = null;
                    if (_connectionStatus != null)
                    {
                        // Unsubscribing before disposal stops the wrapper from raising events into
                        // this object.
                        _connectionStatus.ServerStatusChanged -= OnServerStatusChanged;
                        TryDispose(_connectionStatus);
                    }

                    if (_restDataService != null)
                    {
                        TryDispose(_restDataService);
                    }

                    // The client is only released here, not disposed. A later setter that calls
                    // ValidateRestService would create a new one.
                    _restService = null;
                }
                catch
                {
                    //supressing exception
                }
            }

            Log.TraceExit();
        }

        /// <summary>
        /// Exceptions are swallowed so that one failing dispose does not stop the ones that follow.
        /// </summary>
        private static void TryDispose(IDisposable o)
        {
            try
            {
                o?.Dispose();
            }
            catch
            {
                // suppress
            }
        }

        private void CreateiClientInstance(string extensionID)
        {
            Log.TraceEnter();
            const string sClientV2 = "WeldaVo.Server.Rest.Service.iClientV2";
            const string sAssembly = "IMANRestClient, Culture=neutral, PublicKeyToken=601623aa95e741f5";

            try
            {
                // The type is resolved by name at runtime, with non-public constructors allowed.
                // If it cannot be found or does not implement IiClientV2, the resulting exception
                // is caught below and _restService stays null.
                _restService = System.Activator.CreateInstance(System.Type.GetType(sClientV2 + ", " + sAssembly), true) as IiClientV2;
                _restService.ExtensionID = extensionID;
                // The agency is created only after the client has been created and given its
                // extension ID.
                _restDataService = WRestAgency.CreateInstance(_restService);
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.EXCEPTION_ERROR, e, string.Empty);
            }

            Log.TraceExit($"return : {sClientV2} of {sAssembly} is created {(_restService == null ? "failed" : "successful")}.");
        }

        // find if url has +ADFS+ in it. If it has it then this site does not support DMS. It works via saml.
        // so we need to set this server's Authentication to ADFS
        protected void ValidWebUrl(string newUrl)
        {
            string url = newUrl;
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            url = UrlUtil.GetValidAbsoluteUrl(url);
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            int position = url.IndexOf('/', Uri.UriSchemeHttps.Length + "://".Length);
            if (position > 0)
            {
                string relativeUrl = url.Substring(position + 1);
                if (!string.IsNullOrEmpty(relativeUrl))
                {
                    if (relativeUrl.ToLowerInvariant().Contains(@"adfs/"))
                    {
                        Authentication = new[] {IWEnumLoginType.IWADFS};
                    }
                    else if (relativeUrl.ToLowerInvariant().Contains("login/network"))
                    {
                        Authentication = new[] {IWEnumLoginType.IWIntegrated};
                    }
                    else if (relativeUrl.ToLowerInvariant().Contains("login/weldavowork"))
                    {
                        Authentication = new[] {IWEnumLoginType.IWOauth2};
                    }
                }
            }
        }

        private void ValidateRestService()
        {
            // Creates the client with a null extension ID when none exists yet.
            if (_restService == null)
            {
                CreateiClientInstance(null);
            }
        }

        public bool HasSameUserID(IWWeldaVoServer server)
        {
            // Two null user IDs compare as equal, so two servers with no logged-in user count as
            // the same user, as does a null server when this one has no user.
            return string.Compare(LoginUserID, server?.LoginUserID, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Uses the compatibility checker, which is created once on first use.
        /// </summary>
        public string WebUrlPrefix => CompatibilityChecker.WebUrlPrefix;

        public IWServerCompatibilityChecker CompatibilityChecker =>
            _compatibilityChecker ?? (_compatibilityChecker = WServerCompatibilityChecker.CreateInstance(this));

        public string CustomerID => RestService.CustomerID;

        /// <summary>
        /// Usage analytics are on when the server's system configuration says so (EnableAnalytics).
        /// </summary>
        public bool IsAnalyticsEnabled()
        {
            // A missing key or any other value, including null converted to an empty string, gives
            // false.
            return string.Equals(Convert.ToString(SysConfigurations?.ValueByName("EnableAnalytics")), "true", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsSelectedUrlValid(out string selectedServerUrl)
        {
            selectedServerUrl = Url;
            if (string.IsNullOrEmpty(selectedServerUrl))
            {
                selectedServerUrl = RestUrl;
                if (string.IsNullOrEmpty(selectedServerUrl))
                {
                    return false;
                }

                Url = selectedServerUrl;
            }

            if (_port == 0)
            {
                _port = 443;
                // detect if there is port after ":" in the end of the URL.
                int position = selectedServerUrl.LastIndexOf(":");
                if (position > 0)
                {
                    string portString = selectedServerUrl.Substring(position + 1);
                    if (FileUtil.IsNumeric(portString))
                    {
                        _port = (int)Convert.ChangeType(portString, typeof(int));

                        // remove the port string from the Url string
                        selectedServerUrl = selectedServerUrl.Substring(0, position);
                        _connectionStatus.Port = _port;
                    }
                }
            }

            if (!UrlUtil.IsValidURL(selectedServerUrl, true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the per-server registry key under the current user on every call. A "Connected"
        /// value of 0 turns offline testing on, and a missing value defaults to 1. Any exception,
        /// including a value that is not an int, is logged and treated as off.
        /// </summary>
        bool IsOfflineTestingModeOn
        {
            get
            {
                bool offlineTesting = false;
                try
                {
                    const string rootKey = "Software\\weldaVo\\Work\\10.0\\ADFS\\RegisteredServers\\";
                    string selectedServerKey = rootKey + Display_name + "\\";

                    using (var regKey = IWorkRegistry.CurrentUser().OpenSubKey(selectedServerKey, false))
                    {
                        if (regKey != null)
                        {
                            offlineTesting = ((int) regKey.GetValue("Connected", 1) == 0);
                        }

                        Log.Debug("IsOfflineTestingModeOn Display_name " +
                                  $"{Display_name ?? "null"}, offlineTesting = {offlineTesting}");
                    }
                }
                catch (Exception ex)
                {
                    Log.Warn("IsOfflineTestingModeOn " + ex.Message);
                }

                return offlineTesting;
            }
        }

        private void SetConnectionStatusUrl(string url)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    ResetConnectionStatusUrl();
                    return;
                }

                string reach = url;

                // PingUrl is used only when its host ends with the server host, ignoring case; for
                // example, a ping host "api.srv" for the server host "srv".
                if (!string.IsNullOrEmpty(PingUrl))
                {
                    // Uri construction throws on a relative or invalid URL. The catch below logs
                    // it and leaves the probe URL unchanged.
                    Uri objectUrl = new Uri(url);
                    Uri pingUrl = new Uri(PingUrl);
                    if (pingUrl.Host.EndsWith(objectUrl.Host, StringComparison.OrdinalIgnoreCase))
                    {
                        reach = PingUrl;
                    }
                }

                // The wrapper's URL is assigned only when it differs, ignoring case, so repeating
                // the same URL leaves the wrapper untouched.
                if (string.IsNullOrEmpty(_connectionStatus.Url) ||
                    !reach.Equals(_connectionStatus.Url, StringComparison.OrdinalIgnoreCase))
                {
                    _connectionStatus.Url = reach;
                }
            }
            catch (Exception ex)
            {
                Log.PublishException(ExceptionType.EXCEPTION_ERROR, ex, "");
            }
        }

        private void ResetConnectionStatusUrl()
        {
            // Requires the wrapper to exist; an empty URL marks the probe target as unset.
            _connectionStatus.Url = string.Empty;
        }
    }
}
