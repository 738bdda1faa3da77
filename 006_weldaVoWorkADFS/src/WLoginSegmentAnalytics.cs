/*
 * Builds the properties of a "Signed In" event from the users/me and /api JSON of an application
 * login and hands them to WProdSegmentAnalytics. TrackAppLoginAsync queues TrackAppLogin on a
 * background task and drops its result.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using weldaVo.iwObjects;
using weldaVo.Utilities;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Sends the "Signed In" analytics event of an application login, in the background.
    /// </summary>
    internal class WLoginSegmentAnalytics
    {
        private static WLoginSegmentAnalytics _instance;

        /// <summary>
        /// Created on first access through ??=.
        /// </summary>
        internal static WLoginSegmentAnalytics Instance => _instance ??= new WLoginSegmentAnalytics();

        internal void TrackAppLoginAsync(string restHostUrl, string clientProcName, string userMeJson, string apiJson, CommonLoginTypes loginType)
        {
            IWorkTask.Run_Async(() => TrackAppLogin(restHostUrl, clientProcName, userMeJson, apiJson, loginType));
        }

        internal bool TrackAppLogin(string restHostUrl, string clientProcName, string userMeJson, string apiJson, CommonLoginTypes loginType)
        {
            try
            {
                // Each JSON string is read only for its "data" object; an empty string leaves that
                // part null.
                var userMe = string.IsNullOrEmpty(userMeJson) ? null : JObject.Parse(userMeJson)["data"];
                var api = string.IsNullOrEmpty(apiJson) ? null : JObject.Parse(apiJson)["data"];
                // The user id is "id", else "user_id", else empty; it is both the tracked user and
                // a property.
                string userId = (string)userMe?["id"] ?? (string)userMe?["user_id"] ?? string.Empty;

                string method;
                // SAML and OAuth2 use fixed constants; every other type sends its enum name.
                switch (loginType)
                {
                    case CommonLoginTypes.Saml: method = WConstants.SegmentAnalytics.PROPERTY_VALUE_SAML; break;
                    case CommonLoginTypes.OAuth2: method = WConstants.SegmentAnalytics.PROPERTY_VALUE_OAUTH2; break;
                    default: method = loginType.ToString(); break;
                }

                var properties = new Dictionary<string, object>
                {
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_CLIENT_NAME] = "weldaVo Work",
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_CLIENT_VERSION] = typeof(WLoginSegmentAnalytics).Assembly.GetName().Version.ToString(),
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_CLIENT_APP_NAME] = clientProcName,
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_LOGIN_METHOD] = method,
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_CUSTOMER_ID] = (string)api?["user"]?["customer_id"] ?? string.Empty,
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_DEVICE] = Environment.MachineName,
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_USER_ID] = userId,
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_PRODUCT_NAME] = restHostUrl,
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_PRODUCT_VERSION] = (string)api?["dms_version"] ?? string.Empty,
                    [WConstants.SegmentAnalytics.PROPERTY_NAME_OS] = Environment.OSVersion.ToString()
                };
                // Returns whatever Track reports.
                return WProdSegmentAnalytics.Instance.Track(userId, WConstants.SegmentAnalytics.EVENT_SIGNED_IN, properties);
            }
            catch (Exception ex)
            {
                // Any exception, such as malformed JSON, is logged and reported as false.
                Logger.LogMessage("failed to track sign-in: " + ex.Message, nameof(TrackAppLogin));
                return false;
            }
        }
    }
}
