/*
 * Loads one settings record for an application and parses its value as WebSettings. The record
 * comes back through the inherited Get as GetData. Its Value is itself a JSON string, so Get
 * parses it a second time.
 */
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET an application's web settings: settings/{app}/{id}, whose value is the settings JSON
    /// ({ "version", "license_accept", "filters" }).
    /// </summary>
    public class WRestWebSettings : WRestApiBase
    {
        private const string OPERATION = "settings/{0}/{1}";
        private readonly string _appId;

        public WRestWebSettings(string appId)
        {
            _appId = appId;
        }

        public WebSettings Get(string settingId)
        {
            Log.TraceEnter();
            // The path is rebuilt on each call; for example, appId "web" and settingId "main" give
            // settings/web/main.
            var data = Get<GetData>(string.Format(OPERATION, _appId, settingId), Query);
            var value = data?.Setting?.Value;
            // A missing record, a null setting or an empty value all return null instead of
            // reaching the parser.
            var settings = string.IsNullOrEmpty(value) ? null : WRestJsonConvert.FromJsonString<WebSettings>(value);
            Log.TraceExit($"{settings?.Version}");
            return settings;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestAppSettings.AppSetting Setting { get; protected set; }
        }

        [DataContract]
        public class WebSettings
        {
            [DataMember(Name = "version")]
            public int? Version { get; set; }

            [DataMember(Name = "license_accept")]
            public bool? LisenceAccept { get; set; }

            [DataMember(Name = "filters")]
            public WebSetttingsFilters Filters { get; set; }
        }
    }
}
