/*
 * Plugs caption downloading into the WConfigDownload base by supplying the mutex name, the
 * TIME_TO_DOWNLOAD value, the repo that decides folders, and the file-producing step.
 * DownloadFiles requests the library's captions in the effective UI locale and converts them into
 * the captions-file shape. It writes one file into the staging folder and returns its name. A null
 * answer or a null item list returns null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Downloads the field captions of the preferred library in the user's UI language and keeps
    /// them where the server object reads its captions ({LCID}.imCaptions.json).
    /// </summary>
    public class WCaptionConfig : WConfigDownload
    {
        private const string CAPTION_ACCESS_MUTEX_OBJECT = "3B0F6E2A-6C1D-4E55-9A47-2D8B5C0E7F31";
        private const int TIME_TO_DOWNLOAD = 24;

        private readonly WConfigRepo configRepo;
        private readonly string library;

        public WCaptionConfig(IiClientV2 webAPIService, string serverName, string preferredLibrary)
            : base(webAPIService, TIME_TO_DOWNLOAD)
        {
            configRepo = new WCaptionConfigRepo(serverName);
            library = preferredLibrary;
        }

        protected override string MutexName => CAPTION_ACCESS_MUTEX_OBJECT;

        /// <summary>
        /// The last download time is looked up under the repo's field name (Captions).
        /// </summary>
        protected override System.DateTime TimeLastDownloaded => GetRetrievalDateTime(ConfigRepo.ConfigFieldName);

        internal override WConfigRepo ConfigRepo => configRepo;

        protected override HomeServerStatus ServerIsHomeServer()
        {
            // Always reports IsCurrentHome, whatever server the captions come from.
            return HomeServerStatus.IsCurrentHome;
        }

        protected override IList<string> DownloadFiles(IWRestAgency agency, string staging)
        {
            // Locale.EffectiveLocale wins over the thread's UI culture. Its LCID both filters the
            // request and names the file; for example, 1031 gives 1031.imCaptions.json.
            int lcid = (Locale.EffectiveLocale ?? CultureInfo.CurrentUICulture).LCID;
            var request = new WRestDatabaseCaptions(library) { Connector = WRestV2ClientConnector.CreateInstance(WebAPIService) };
            request.Query.Add("locale", lcid);
            var data = request.Get();
            if (data?.Items == null)
            {
                return null;
            }

            // Each REST item is copied field by field into a WCaptionInfo, the shape that
            // WCaptionInfoList serializes to.
            var captions = new WCaptionInfoList
            {
                data = data.Items.Select(c => new WCaptionInfo { database = c.Database, id = c.ID, label = c.Label, locale = c.Locale }).ToList()
            };
            string name = $"{lcid}.imCaptions.json";
            // The staging folder is created first because WriteAllText needs an existing
            // directory; a file of the same name there is overwritten.
            Directory.CreateDirectory(staging);
            File.WriteAllText(Path.Combine(staging, name), JsonConvert.SerializeObject(captions));
            return new[] { name };
        }
    }
}
