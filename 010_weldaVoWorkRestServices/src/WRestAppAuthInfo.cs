/*
 * Fetches an app's auth info from the apps/{id}/auth-info endpoint, passing JWT claims and
 * settings as query parameters. The reply maps into nested data contracts: GetData wraps
 * AppAuthInfo, which holds a JWT string and AppSettings. The app id is fixed at construction and
 * formatted into the path on each Get.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "v2/apps/{app-id}/auth-info" REST API to get app-auth-info JWT
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestAppAuthInfo : WRestApiBase
    {
        private const string OPERATION = @"apps/{0}/auth-info";

        #region public methods

        public WRestAppAuthInfo(string appId)
        {
            AppId = appId;
        }

        /// <summary>
        /// Builds a new query object on every call, so parameters do not pile up when Get is called
        /// repeatedly on one instance.
        /// </summary>
        public GetData Get(string claims, string settings)
        {
            WHttpRequestQuery Query = new WHttpRequestQuery();
            Query.Add("jwt_claims", claims);
            Query.Add("settings", settings);

            return Get<GetData>(string.Format(OPERATION, AppId), Query);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Set only by the constructor and read by Get to fill the path placeholder.
        /// </summary>
        private string AppId
        {
            get;
            set;
        }

        #endregion

        #region response object classes

        /// <summary>
        /// Response data object
        /// </summary>
        [DataContract()]
        public class AppSettings
        {
            /// <summary>
            /// The key name contains a dot and is matched as one literal member name, not as a
            /// nested path.
            /// </summary>
            [DataMember(Name = "app_settings.domain")]
            public string AppSettingsDomain
            {
                get;
                protected set;
            }

            [DataMember(Name = "domain")]
            public string Domain
            {
                get;
                protected set;
            }
        }

        [DataContract()]
        public class AppAuthInfo
        {
            [DataMember(Name = "jwt")]
            public string Jwt
            {
                get;
                protected set;
            }

            [DataMember(Name = "settings")]
            public AppSettings Settings
            {
                get;
                protected set;
            }
        }

        /// <summary>
        /// Outer envelope; the auth info sits under the "data" key.
        /// </summary>
        [DataContract()]
        public class GetData
        {
            [DataMember(Name = "data")]
            public AppAuthInfo AuthInfo
            {
                get;
                protected set;
            }
        }

        #endregion
    }
}
