using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Sends usage events to one of two analytics sinks, picked by whether the connected server is
    /// production, with a set of common client details added.
    /// </summary>
    public class WRestAnalyticsAgent : WRestOnlineAgentBase, IWRestAnalyticsAgent, IDisposable
    {
        #region Static

        private const string PROPERTY_NAME_CLIENT_NAME = "clientName";
        private const string PROPERTY_NAME_CLIENT_VERSION = "clientVersion";
        private const string PROPERTY_NAME_CLIENT_APP_NAME = "clientAppName";
        private const string PROPERTY_NAME_CLIENT_APP_VERSION = "clientAppVersion";
        private const string PROPERTY_NAME_CUSTOMER_ID = "customerId";
        private const string PROPERTY_NAME_CUSTOMER_TYPE = "customerType";
        private const string PROPERTY_NAME_DEVICE = "device";
        private const string PROPERTY_NAME_USER_ID = "User ID";
        private const string PROPERTY_NAME_PRODUCT_NAME = "productName";
        private const string PROPERTY_NAME_PRODUCT_VERSION = "productVersion";
        private const string PROPERTY_NAME_OS = "os";

        /// <summary>
        /// One subkey per user id sits under this path, each holding an "ID" and a "Date" value.
        /// </summary>
        private const string ANON_ID_REGISTRY_PATH = "Software\\weldaVo\\Work\\10.0\\Client\\Logger\\AnonymousIDs\\";

        private static Random random = new Random();

        /// <summary>
        /// Replaceable factory, so callers can swap in another agent without touching the
        /// constructor.
        /// </summary>
        public static Func<IWRestConnector, IWRestAnalyticsAgent> CreateInstance { get; set; } =
            (c) => new WRestAnalyticsAgent(c);

        #endregion

        #region Constructor
        /// <summary>
        /// Overrides apply to a single Track call only; Track clears them afterwards whether or not
        /// the event was sent.
        /// </summary>
        public IDictionary<string, object> CommonPropertiesValuesOverride { get; set; }

        public WRestAnalyticsAgent(IWRestConnector c) : base(c)
        {
            CommonPropertiesValuesOverride = new Dictionary<string, object>();
        }
        #endregion

        #region Members

        /// <summary>
        /// Both flags are worked out on first use and cached for the life of the agent, so a later
        /// change of server setting is not seen.
        /// </summary>
        bool? _featureEnabled = null;
        bool? _isProdServer = null;

        public bool Track(string eventId, IDictionary<string, object> properties)
        {
            Log.TraceEnter();
            // The setter accepts null, so this restores a dictionary before the Clear below.
            if (CommonPropertiesValuesOverride == null) CommonPropertiesValuesOverride = new Dictionary<string, object>();

            if (string.IsNullOrEmpty(eventId))
            {
                // An empty event id is rejected as well as null.
                throw new ArgumentNullException(nameof(eventId));
            }
            var res = false;
            if (IsAnalyticsFeatureEnabled())
            {
                Log.Debug("feature enabled, log track event - " + eventId);

                if (this._isProdServer == null) _isProdServer = IsProductionServer(this.RestConnector.ServerUrl);

                IWSegmentAnalytics segAnalytics = _isProdServer.Value ? WGlobals.ProdSegmentAnalytics : WGlobals.SegmentAnalytics;
                res = segAnalytics.Track(WRestAnalyticsAgent.GetAnonymousID(this.RestConnector.LoginUser.user_id), eventId, this.AppendCommonProperties(properties));
            }

            // Clearing runs even when the feature is off, so overrides set for a skipped event do
            // not carry over to the next one.
            CommonPropertiesValuesOverride.Clear();

            Log.TraceExit(string.Format("{0}", res));
            return res;
        }

        /// <summary>
        /// Appends the common properties.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        private IDictionary<string, object> AppendCommonProperties(IDictionary<string, object> input)
        {
            // Stays null if copying the input fails, for example when the input is null, and null
            // is then passed on to Track.
            Dictionary<string, object> result = null;
            try
            {
                // append common properties to the existing ones.
                result = new Dictionary<string, object>(input);

                // get client environment
                IWClientEnvironment clientEnvironment =
                        WGlobals.ClientEnvironment.AddServerDetails(this.RestConnector.ServerUrl,
                                                                    this.RestConnector.RestApiJsonData);
          

                // add common properties
                TryAdd(result, PROPERTY_NAME_CLIENT_NAME, clientEnvironment.ClientName);
                // Keys already in the caller's properties are kept; the common value for that key
                // is dropped silently by TryAdd.
                TryAdd(result, PROPERTY_NAME_CLIENT_VERSION, clientEnvironment.ClientVersion);
                TryAdd(result, PROPERTY_NAME_CLIENT_APP_NAME, clientEnvironment.ApplicationName);
                TryAdd(result, PROPERTY_NAME_CLIENT_APP_VERSION, clientEnvironment.ApplicationVersion);
                TryAdd(result, PROPERTY_NAME_CUSTOMER_ID, clientEnvironment.CustomerId);
                TryAdd(result, PROPERTY_NAME_CUSTOMER_TYPE, clientEnvironment.CustomerType);
                TryAdd(result, PROPERTY_NAME_DEVICE, clientEnvironment.DeviceName);
                TryAdd(result, PROPERTY_NAME_PRODUCT_NAME, clientEnvironment.ProductName);
                TryAdd(result, PROPERTY_NAME_PRODUCT_VERSION, clientEnvironment.ServerVersion);
                TryAdd(result, PROPERTY_NAME_OS, clientEnvironment.WindowsVersion);
                // The user id sent is the anonymous id, not the login user id; it is read again
                // here, so the registry is touched twice per event.
                TryAdd(result, PROPERTY_NAME_USER_ID, WRestAnalyticsAgent.GetAnonymousID(this.RestConnector.LoginUser.user_id));
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.ERROR, e);
                // swallow it!
            }

            return result;
        }
        /// <summary>
        /// Tries the add property to the dictionary of common properties. using the client environment value or override value
        /// </summary>
        /// <param name="dict">The dictionary.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        private void TryAdd(Dictionary<string, object> dict, string name, string value)
        {
            try
            {
                // Any failure, including a duplicate key, skips just this property so the rest
                // still get added.
                dict.Add(name, GetValue(name, value));
            }
            catch
            {
                // swallow the error.
                //
                // e.g. the ArgumentException that can be thrown by the Dictionary
                // when trying to add a Key that already exists.
            }
        }
        /// <summary>
        /// Gets the value to use in the common properties dictionary for the specified key.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="defaultValue">in case there is no override value for the specified key.</param>
        /// <returns></returns>
        private string GetValue(string name, string defaultValue)
        {
            // only if the override value exists, use it otherwise default value is used.
            if (CommonPropertiesValuesOverride == null || 
                CommonPropertiesValuesOverride.Count == 0 ||
                !CommonPropertiesValuesOverride.ContainsKey(name) || 
                CommonPropertiesValuesOverride[name] == null ||
                string.IsNullOrEmpty(CommonPropertiesValuesOverride[name].ToString()))
            {
                // A null or empty override falls back to the environment value, so an override
                // cannot blank a property.
                return defaultValue;
            }
            else
            {
                return CommonPropertiesValuesOverride[name].ToString();
            }
        }
        /// <summary>
        /// Determines whether [is analytics feature enabled].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is analytics feature enabled]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsAnalyticsFeatureEnabled()
        {
            // Assumes the server manager knows the connector URL; a null server entry throws on
            // first use.
            if (this._featureEnabled == null)
            {
                string serverUrl = this.RestConnector.ServerUrl;
                var serverInfo = WServerMgr.Instance.GetServerByUrl(serverUrl);
                _featureEnabled = serverInfo.IsAnalyticsEnabled();
            }
            return _featureEnabled.Value;
        }

        /// <summary>
        /// Gets the segment analytics object for the specified server url - returns prod or dev (stage) depending on server url.
        /// </summary>
        /// <param name="serverUrl">The server URL.</param>
        /// <returns></returns>
        public static IWSegmentAnalytics GetAnalyticsObject(string serverUrl)
        {
            var isProdServer = WRestAnalyticsAgent.IsProductionServer(serverUrl);
            return isProdServer ? WGlobals.ProdSegmentAnalytics : WGlobals.SegmentAnalytics;
        }

        /// <summary>
        /// Determines whether [is production server] [the specified server URL].
        /// </summary>
        /// <param name="serverUrl">The server URL.</param>
        /// <returns>
        ///   <c>true</c> if [is production server] [the specified server URL]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsProductionServer(string serverUrl)
        {
            return WClientEnvironment.IsProductionServer(serverUrl);
        }

        /// <summary>
        /// Gets the anonymous identifier.
        /// </summary>
        /// <param name="userID">The user identifier.</param>
        /// <returns></returns>
        public static string GetAnonymousID(string userID)
        {
            // Taken before the lookup so the stored date matches the moment the id was created.
            string currentDate = WRestJsonConvert.SerializeDateTime(DateTime.Now);
            string anonymousId = RegistryHandler.GetStringValue(ANON_ID_REGISTRY_PATH + userID, "ID", string.Empty);
            if (!string.IsNullOrEmpty(anonymousId))
            {
                string anonStorageDate = RegistryHandler.GetStringValue(ANON_ID_REGISTRY_PATH + userID, "Date", string.Empty);
                if (!string.IsNullOrEmpty(anonStorageDate))
                {
                    DateTime rememberedDate = WRestJsonConvert.DeserializeDateTime(anonStorageDate);
                    var diff = (DateTime.Now - rememberedDate);
                    // An id is reused for under 365 days from when it was stored; after that, or
                    // when the date is missing, a fresh one replaces it.
                    if (diff.TotalDays < 365)
                        return anonymousId;
                }
            }
            anonymousId = GenerateNewAnonymousID();
            RegistryHandler.SetStringValue(ANON_ID_REGISTRY_PATH + userID, "ID", anonymousId);
            // The date is written only with a new id, so reuse does not push the expiry out.
            RegistryHandler.SetStringValue(ANON_ID_REGISTRY_PATH + userID, "Date", currentDate);
            return anonymousId;
        }

        /// <summary>
        /// Generates the new anonymous identifier.
        /// </summary>
        /// <returns></returns>
        private static string GenerateNewAnonymousID()
        {
            string KEY_ALLOWED_CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            // Makes 36 characters, each picked from the 36 upper-case letters and digits by a
            // shared Random.
            return new string(Enumerable.Repeat(KEY_ALLOWED_CHARACTERS, 36).Select(s => s[random.Next(s.Length)]).ToArray());
        }

        #endregion

        #region IDisposable Support

        bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // No resources are held; this only records that Dispose ran.
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
