/*
 * Tells the config-download machinery where one server's caption files are staged and where they
 * are kept. They are staged under the work root in Downloads\Captions\{server} and kept under the
 * configure folder in user\{server}. It has no per-file or specific configuration paths and
 * returns null for both. Its stored field is named Captions and its setting category captions.
 */
using System.Collections.Generic;
using System.IO;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Field captions of a server: kept as {LCID}.imCaptions.json in the server's folder under the
    /// configure folder, where the server object reads them.
    /// </summary>
    internal class WCaptionConfigRepo : WConfigRepo
    {
        private const string CAPTION_CONFIG_FIELD_NAME = "Captions";
        private const string CAPTION_SETTING_CATEGORY = "captions";
        /// <summary>
        /// The {0} slot takes the server name as given, so each server gets its own folder.
        /// </summary>
        private const string CAPTION_CONFIG_FOLDER = "user\\{0}";
        private const string CAPTION_STAGING_FOLDER = @"Downloads\Captions\{0}";
        private readonly string serverName;

        public WCaptionConfigRepo(string serverName)
        {
            this.serverName = serverName;
        }

        public override string GetDownloadRootFolder()
        {
            return Path.Combine(SysWorkFolder.Root, string.Format(CAPTION_STAGING_FOLDER, serverName));
        }

        protected override string GetDefaultConfigFolder()
        {
            return Path.Combine(SysWorkFolder.ConfigureFolder, string.Format(CAPTION_CONFIG_FOLDER, serverName));
        }

        protected override string GetSpecificConfigurationPath(string fileName)
        {
            return null;
        }

        public override Dictionary<string, string> GetSpecificConfigurationPaths()
        {
            return null;
        }

        public override string ConfigFieldName => CAPTION_CONFIG_FIELD_NAME;

        public override string SettingCategory => CAPTION_SETTING_CATEGORY;
    }
}
