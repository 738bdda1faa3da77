/*
 * Fetches application settings, features, extensions, captions and grid layouts from a REST
 * service through the connector handed to the constructor. Most request methods build a request
 * object with its Connector set, call Get or Put, then hand the request to PostRequest before
 * mapping the response into an interface object. Feature data is cached for up to an hour, so
 * repeated feature checks can skip the network. The cache is prefilled from the connector's /api
 * JSON at construction and again after each authentication. Dispose detaches the authentication
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using static weldaVo.Work.RestServices.WRestResponseContracts;
using IW = weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Implements IDisposable because the constructor subscribes to the connector's Authenticated
    /// event, so the connector keeps a reference to this agent until Dispose runs.
    /// </summary>
    public class WRestSettingAgent : WRestOnlineAgentBase, IW.IWRestSettingAgent, IDisposable
    {
        /// <summary>
        /// Fixed keys: each WSettingCache stores its single entry under one of these ids.
        /// </summary>
        private const string SETTINGID_FEATURE = "AppFeature";
        private const string MAILBOX_SYNC_SETTING = "MailboxSyncSetting";

        private bool disposedValue;

        /// <summary>
        /// Uses the WSettingCache default expiry of 3600 seconds, so a cached feature object is
        /// served for at most an hour before GetAppFeature queries again.
        /// </summary>
        private WSettingCache<IW.IWAppFeature> FeatureCache { get; set; }
        private WSettingCache<WRestAppSettings.AppSetting> MailboxSyncCache { get; set; }

        /// <summary>
        /// Replaceable factory; assigning another delegate changes what every caller of
        /// CreateInstance receives, and the default builds this class.
        /// </summary>
        public static Func<IW.IWRestConnector, IW.IWRestSettingAgent> CreateInstance { get; set; } =
            c => new WRestSettingAgent(c);

        public WRestSettingAgent(IW.IWRestConnector c) : base(c)
        {
            FeatureCache = new WSettingCache<IW.IWAppFeature>(SETTINGID_FEATURE);
            MailboxSyncCache = new WSettingCache<WRestAppSettings.AppSetting>(MAILBOX_SYNC_SETTING);

            // Subscribing first means later logins refresh the feature cache, while the direct
            // parse below covers data the connector already holds at construction time.
            RestConnector.Authenticated += RestConnector_Authenticated;

            ParseApiData(RestConnector.RestApiJsonData);
        }

        private void RestConnector_Authenticated(object sender, EventArgs e)
        {
            ParseApiData(RestConnector.RestApiJsonData);
        }

        /// <summary>
        /// Returns without touching the cache on null or empty JSON, and leaves any existing cache
        /// entry in place when the payload carries no features object.
        /// </summary>
        private void ParseApiData(string restApiJsonData)
        {
            if (String.IsNullOrEmpty(restApiJsonData))
            {
                return;
            }

            var dataResult = WRestJsonConvert.FromJsonString<RestApiGetData>(restApiJsonData);

            if (dataResult?.Data.Features != null)
            {
                Log.Debug("cache features data extracted from /api response");

                // A WAppFeature built from the parsed features is stored under "AppFeature",
                // replacing the entry GetAppFeature would otherwise fetch over the network.
                FeatureCache.Add(new WAppFeature(dataResult.Data.Features));
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when the response is missing or has no items, so
        /// callers must check for null.
        /// </summary>
        public IW.IWAppExtension[] GetAppExtensions()
        {
            Log.TraceEnter();

            List<IW.IWAppExtension> appExtensions = null;
            var w = new WRestAppExtensions { Connector = RestConnector };
            var results = w.Get();
            PostRequest(w);

            if (results != null && results.Items != null && results.Items.Any())
            {
                appExtensions = new List<IW.IWAppExtension>();
                foreach (var item in results.Items)
                {
                    appExtensions.Add(new WAppExtension(item));
                }
            }

            Log.TraceExit($"{appExtensions?.Count}");
            return appExtensions?.ToArray();
        }

        /// <summary>
        /// Asks for captions in the login user's preferred database, passing the converted profile
        /// alias and the current UI culture's LCID (for example 1033 for en-US). It returns the
        /// label of the first item whose database matches library, or an empty string when none
        /// matches.
        /// </summary>
        public string GetProfileCaption(IW.WSProfileAttributeID profileID, string library)
        {
            Log.TraceEnter();

            var result = string.Empty;

            var w = new WRestDatabaseCaptions(RestConnector.LoginUser.preferred_database) { Connector = RestConnector };

            w.Query
                .Add("alias", WRestConvert.From(profileID))
                .Add("locale", Thread.CurrentThread.CurrentUICulture.LCID);

            var dbCaptionsResult = w.Get();
            PostRequest(w);

            if (dbCaptionsResult?.Items != null && dbCaptionsResult.Items.Any())
            {
                foreach (var item in dbCaptionsResult.Items)
                {
                    // The comparison ignores case, so a library "WORK" matches an item database
                    // "work".
                    if (string.Compare(item.Database, library, true) == 0)
                    {
                        result = item.Label;
                        break;
                    }
                }
            }

            Log.TraceExit($"{result}");

            return result;
        }

        /// <summary>
        /// A cache hit returns at once without a request. On a miss the response is wrapped in a
        /// WAppFeature even when Feature is null. It is cached only when Succeeded is true after
        /// PostRequest, so a failed call still returns an object but the next call tries again.
        /// </summary>
        public IW.IWAppFeature GetAppFeature()
        {
            Log.TraceEnter();

            var appFeature = FeatureCache.GetCachedSetting();
            if (appFeature != null)
            {
                Log.TraceExit("return cached feature object");
                return appFeature;
            }

            var w = new WRestAppFeature { Connector = RestConnector };
            var results = w.Get();
            PostRequest(w);
            appFeature = new WAppFeature(results?.Feature);

            if (Succeeded)
            {
                FeatureCache.Add(appFeature);
            }

            Log.TraceExit();
            return appFeature;
        }

        /// <summary>
        /// Not cached; a new WAppAuthInfo is returned on each call, wrapping a null AuthInfo when
        /// the response has none.
        /// </summary>
        public IW.IWAppAuthInfo GetAppAuthInfo(string appId, string claims, string settings)
        {
            Log.TraceEnter();

            var w = new WRestAppAuthInfo(appId) { Connector = RestConnector };
            var results = w.Get(claims, settings);
            PostRequest(w);
            
            Log.TraceExit();
            return new WAppAuthInfo(results?.AuthInfo);
        }

        /// <summary>
        /// Throws ArgumentException for any null or empty id. Returns null when the server sends no
        /// Setting; otherwise copies the fields and converts the JSON edit date with
        /// DeserializeDateTime.
        /// </summary>
        public IW.IWAppSetting GetUserAppSetting(string appID, string userID, string settingID)
        {
            Log.TraceEnter();

            IW.IWAppSetting appSetting = null;

            if (string.IsNullOrEmpty(appID))
            {
                throw new ArgumentException("null or empty argument!", nameof(appID));
            }

            if (string.IsNullOrEmpty(userID))
            {
                throw new ArgumentException("null or empty argument!", nameof(userID));
            }

            if (string.IsNullOrEmpty(settingID))
            {
                throw new ArgumentException("null or empty argument!", nameof(settingID));
            }

            var w = new WRestUserAppSetting(appID, userID) { Connector = RestConnector };
            var results = w.Get(settingID);
            var setting = results?.Setting;
            if (setting != null)
            {
                appSetting = new WAppSetting
                {
                    EditDate = WRestJsonConvert.DeserializeDateTime(setting.EditDate),
                    ID = setting.Id,
                    Type = setting.Type,
                    Value = setting.Value
                };
            }

            Log.TraceExit();
            return appSetting;
        }

        /// <summary>
        /// Sends the whole input setting and returns the server's copy of it, mapped the same way
        /// as GetUserAppSetting, or null when the response carries no Setting.
        /// </summary>
        public IW.IWAppSetting SetUserAppSetting(string appID, string userID, IW.IWAppSetting input)
        {
            Log.TraceEnter();

            IW.IWAppSetting appSetting = null;

            if (string.IsNullOrEmpty(appID))
            {
                throw new ArgumentException("null or empty argument!", nameof(appID));
            }

            if (string.IsNullOrEmpty(userID))
            {
                throw new ArgumentException("null or empty argument!", nameof(userID));
            }

            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            var w = new WRestUserAppSetting(appID, userID) { Connector = RestConnector };

            var results = w.Put(input);
            var setting = results?.Setting;
            if (setting != null)
            {
                appSetting = new WAppSetting
                {
                    EditDate = WRestJsonConvert.DeserializeDateTime(setting.EditDate),
                    ID = setting.Id,
                    Type = setting.Type,
                    Value = setting.Value
                };
            }

            Log.TraceExit();
            return appSetting;
        }

        /// <summary>
        /// Never returns null. Any exception, including argument errors from GetUserAppSetting, is
        /// published as a Comm exception, and whatever columns were gathered so far are returned,
        /// possibly none.
        /// </summary>
        public IW.IWViewColumn[] GetWorkspaceSearchViewSetting(string appID, string userID)
        {
            Log.TraceEnter();

            var result = new List<WViewColumn>();

            WRestViewColumns viewColumnSetting = null;

            try
            {
                // The stored setting's Value is itself a JSON string, so it is deserialized a
                // second time into the column list.
                viewColumnSetting = WRestJsonConvert.FromJsonString<WRestViewColumns>(GetUserAppSetting(appID, userID, "wsWorkspaceSearchView")?.Value);

                if (viewColumnSetting?.Columns != null)
                {
                    foreach (var item in viewColumnSetting.Columns)
                    {
                        // Fields are matched to the enum by name; fields "Name" and "Bogus" would
                        // yield one column and one logged error. As with any Enum.TryParse, a
                        // numeric string also parses.
                        if (Enum.TryParse<IW.WSProfileAttributeID>(item.Field, out var id))
                        {
                            result.Add(new WViewColumn(id, item.Width));
                        }
                        else
                        {
                            Log.Error("invalid profile id : " + item.Field);
                        }
                    }
                }
            }
            catch(Exception e) 
            {
                Log.PublishException(ExceptionType.Comm, e);
            }

            Log.TraceExit();
            return result.ToArray();
        }

        /// <summary>
        /// Goes through GetAppFeature, so a cache miss triggers a network request, and a null
        /// feature gives false.
        /// </summary>
        public bool GetMailboxSyncSetting()
        {
            Log.TraceEnter();
            var result = false;

            if (GetAppFeature()?.MailboxSync ?? false)
            {
                result = true;
            }

            Log.TraceExit();
            return result;
        }

        /// <summary>
        /// Same path as GetMailboxSyncSetting: it may fetch the feature object, and it reports
        /// false when no feature is available.
        /// </summary>
        public bool GetDocumentBulkImportSupportSetting()
        {
            Log.TraceEnter();
            var result = false;

            if (GetAppFeature()?.DocumentBulkImportSupport ?? false)
            {
                result = true;
            }

            Log.TraceExit();
            return result;
        }

        public Version GetWebAppVersion()
        {
            Log.TraceEnter();
            Version retValue = null;
            
            var w = new WRestWebVersion { Connector = RestConnector };
            var results = w.Get();
            PostRequest(w);
            var version = results?.Item?.Version;
            if (!string.IsNullOrEmpty(version))
            {
                // Removes every character except digits, '/' and '.', so "v10.3.1-beta" becomes
                // "10.3.1" and parses. Text that still fails to parse, such as one with a slash
                // left in, leaves retValue null.
                Version.TryParse(Regex.Replace(version, @"[^0-9/.]", ""), out retValue);
            }

            Log.TraceExit($"{retValue}");
            return retValue;
        }

        /// <summary>
        /// Starts from an empty CWGridViewColumn so the caller gets a non-null object even when the
        /// response has no column list.
        /// </summary>
        public IW.IWGridViewFields GetGridColumnHeaders(string userID)
        {
            Log.TraceEnter();
            Version retValue = null;

            var w = new WRestUserGridSetting(userID) { Connector = RestConnector };
            var userGridColumns = w.Get();
            PostRequest(w);
            IW.IWGridViewFields gridColumns = new CWGridViewColumn();

            var restGridColumns = userGridColumns?.Data?.Value?.Columns;

            if (restGridColumns != null)
            {
                gridColumns = WRestConvert.ToWGridColumns(restGridColumns);
            }
            Log.TraceExit($"{retValue}");
            return gridColumns;
        }

        /// <summary>
        /// The response is discarded; the call only sends the request and passes it to PostRequest.
        /// </summary>
        public void GetGridDefaultColumnsList()
        {
            Log.TraceEnter();
            Version retValue = null;
            var w = new WRestUserGridDefaultColumnLists { Connector = RestConnector };
            w.Get();
            PostRequest(w);
            Log.TraceExit($"{retValue}");
        }

        /// <summary>
        /// Writes the given column layout for userID with a PUT; nothing from the response is
        /// returned.
        /// </summary>
        public void UpdateConfiguredFields(IW.IWGridViewFields oGridColumns, string userID)
        {
            Log.TraceEnter();
            Version retValue = null;

            var w = new WRestUserGridSetting(userID) { Connector = RestConnector };
            w.Put(oGridColumns, userID);
            PostRequest(w);
            Log.TraceExit($"{retValue}");
        }

        /// <summary>
        /// Shape of the /api payload read by ParseApiData, {"data":{"features":{...}}}; the
        /// serializer fills the protected setters through the DataMember names.
        /// </summary>
        [DataContract()]
        public class RestApiGetData
        {
            [DataMember(Name = "data")]
            public RestApiData Data { get; protected set; }
        }

        [DataContract()]
        public class RestApiData
        {
            [DataMember(Name = "features")]
            public AppFeature Features { get; protected set; }
        }

        /// <summary>
        /// Throws ArgumentException for a null or empty appId or settingId. Returns null when the
        /// response is missing, otherwise copies version, licence flag and filters into a
        /// WWebSettings.
        /// </summary>
        public IW.IWWebSettings GetWebSettings(string appId, string settingId)
        {
            Log.TraceEnter();

            IW.IWWebSettings webSettings = null;

            if (string.IsNullOrEmpty(appId))
            {
                throw new ArgumentException("null or empty argument!", nameof(appId));
            }

            if (string.IsNullOrEmpty(settingId))
            {
                throw new ArgumentException("null or empty argument!", nameof(settingId));
            }

            var w = new WRestWebSettings(appId) { Connector = RestConnector };
            var results = w.Get(settingId);
            if (results != null)
            {
                webSettings = new WWebSettings
                {
                    WebVersion = (int)results?.Version,
                    LisenceAccept = (bool)results?.LisenceAccept, 
                    Filters = results?.Filters
                };
            }
            
            Log.TraceExit();
            return webSettings;
        }

        #region WObject Lib cache subclass

        /// <summary>
        /// Wraps the string-keyed agent cache so that each instance holds exactly one entry under
        /// its own setting id. The constructor rejects a null or empty id with
        /// ArgumentNullException.
        /// </summary>
        public class WSettingCache<T> : WRestAgentCache<string, T> where T : class
        {
            private string SettingId { get; set; }
            public WSettingCache(string settingID, int expireInSeconds = 3600) : base(expireInSeconds)
            {
                if (string.IsNullOrEmpty(settingID))
                {
                    throw new ArgumentNullException(nameof(settingID));
                }

                SettingId = settingID;
            }

            public T GetCachedSetting()
            {
                return Get(SettingId);
            }

            /// <summary>
            /// Null is ignored, so a failed fetch never overwrites a cached value with null.
            /// </summary>
            public void Add(T setting)
            {
                if (setting != null)
                {
                    Add(SettingId, setting);
                }
            }
        }
        #endregion

        /// <summary>
        /// The disposedValue flag makes repeated calls no-ops, so the handler is removed only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    RestConnector.Authenticated -= RestConnector_Authenticated;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
