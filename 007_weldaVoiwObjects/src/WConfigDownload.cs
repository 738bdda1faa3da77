using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Administrative download of one configuration kind: the server's "work" setting named after
    /// the repo's category lists the files ([{ "name", "url" }]); they are downloaded into the
    /// repo's staging folder (cookie.DestinationFolder when given), then moved to where the
    /// configuration is kept, and the time of the download is recorded under the repo's field name.
    /// </summary>
    public abstract class WConfigDownload : WAdministrativeDownload, IWConfigDownload
    {
        internal const string RETRIEVAL_KEY = @"Software\weldaVo\Work\10.0\Client\ConfigDownload\";
        internal const string SETTINGS_APP_ID = "work";

        protected WConfigDownload(IiClientV2 webAPIService, int hoursToDownload) : base(hoursToDownload)
        {
            WebAPIService = webAPIService;
        }

        protected IiClientV2 WebAPIService { get; }

        protected abstract DateTime TimeLastDownloaded { get; }

        internal abstract WConfigRepo ConfigRepo { get; }

        protected abstract HomeServerStatus ServerIsHomeServer();

        public override void ExecuteDownload(int clientProcId, WAdministrativeDownloadCookie cookie)
        {
            if (ServerIsHomeServer() != HomeServerStatus.IsCurrentHome || !TimeToDownload(TimeLastDownloaded))
            {
                return;
            }

            string staging = !string.IsNullOrEmpty(cookie?.DestinationFolder) ? cookie.DestinationFolder : ConfigRepo.GetDownloadRootFolder();
            var names = DownloadFiles(WRestAgency.CreateInstance(WebAPIService), staging);
            if (names == null)
            {
                // Nothing is moved and the download time stays, so the next run tries again.
                return;
            }

            foreach (var name in names)
            {
                string target = ConfigRepo.GetConfigurationPath(name);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(staging, name), target, true);
                File.Delete(Path.Combine(staging, name));
            }

            SetRetrievalDateTime(ConfigRepo.ConfigFieldName, DateTime.Now);
        }

        /// <summary>
        /// Downloads the files the server's setting lists into the staging folder and returns their
        /// names; null when nothing is listed or a file fails.
        /// </summary>
        protected virtual IList<string> DownloadFiles(IWRestAgency agency, string staging)
        {
            var setting = agency.SettingAgent.GetUserAppSetting(SETTINGS_APP_ID, WebAPIService.UserID, ConfigRepo.SettingCategory);
            if (string.IsNullOrEmpty(setting?.Value))
            {
                Log.Debug("no files listed for " + ConfigRepo.SettingCategory);
                return null;
            }

            var files = JArray.Parse(setting.Value).Select(f => new { name = (string)f["name"], url = (string)f["url"] }).ToList();
            foreach (var file in files)
            {
                if (!agency.FileAgent.DownloadFile(file.url, Path.Combine(staging, file.name)))
                {
                    Log.Warn("download failed: " + file.url);
                    return null;
                }
            }

            return files.Select(f => f.name).ToList();
        }

        protected DateTime GetRetrievalDateTime(string fieldName)
        {
            string value = RegistryHandler.GetStringValue(RETRIEVAL_KEY, fieldName, string.Empty);
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime time) ? time : DateTime.MinValue;
        }

        protected void SetRetrievalDateTime(string fieldName, DateTime time)
        {
            RegistryHandler.SetStringValue(RETRIEVAL_KEY, fieldName, time.ToString("o", CultureInfo.InvariantCulture));
        }
    }
}
