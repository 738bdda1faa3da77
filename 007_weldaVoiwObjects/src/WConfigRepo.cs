using System.Collections.Generic;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Where one kind of administrative configuration is staged while it downloads and where it
    /// is kept afterwards.
    /// </summary>
    internal abstract class WConfigRepo
    {
        public abstract string GetDownloadRootFolder();

        protected abstract string GetDefaultConfigFolder();

        protected abstract string GetSpecificConfigurationPath(string fileName);

        public abstract Dictionary<string, string> GetSpecificConfigurationPaths();

        public abstract string ConfigFieldName { get; }

        public abstract string SettingCategory { get; }

        /// <summary>
        /// The path a downloaded file is kept under: its specific path when the repo names one,
        /// else the default folder.
        /// </summary>
        public string GetConfigurationPath(string fileName)
        {
            return GetSpecificConfigurationPath(fileName) ?? System.IO.Path.Combine(GetDefaultConfigFolder(), fileName);
        }
    }
}
