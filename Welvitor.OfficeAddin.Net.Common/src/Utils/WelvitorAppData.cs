/*
 * Gives the add-in's folders and reads installer values from registry keys under the current user.
 * ApplicationDataPath creates its folder on every access, so callers can write into it at once.
 * The resources folder sits beside this assembly. When a key or value is missing, the reads return
 * null, empty or false.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Welvitor.OfficeAddin.Net.Common.Utils
{
    /// <summary>
    /// Where the add-in keeps its settings and resources, and what the installer wrote to the registry.
    /// </summary>
    public static class WelvitorAppData
    {
        public const string OfficeAddinRegKey = @"Software\Welvitor\PDF Pro\OfficeAddin\";
        /// <summary>
        /// Each host's key is the shared key followed by the host's name, for example
        /// ...\OfficeAddin\Word.
        /// </summary>
        public const string WordRegKey = OfficeAddinRegKey + "Word";
        public const string ExcelRegKey = OfficeAddinRegKey + "Excel";
        public const string PowerPointRegKey = OfficeAddinRegKey + "PowerPoint";
        public const string OutlookRegKey = OfficeAddinRegKey + "Outlook";

        public static string ApplicationDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Welvitor", "OfficeAddin");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string ApplicationResourcesPath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(WelvitorAppData).Assembly.Location), "Resources"); }
        }

        public static string GetRibbonTabName(string regKey)
        {
            // A value that is not a string, such as a DWORD, also gives an empty name.
            return ReadValue(regKey, "RibbonTabName") as string ?? string.Empty;
        }

        public static bool IsDisabledOutlookCreationFromSelectedText()
        {
            object value = ReadValue(OutlookRegKey, "DisableCreationFromSelectedText");
            // Any non-zero number turns creation from selected text off, and an absent value
            // leaves it on.
            return value != null && Convert.ToInt32(value) != 0;
        }

        private static object ReadValue(string regKey, string name)
        {
            // The key is disposed after the read. A missing key and a missing value both give
            // null.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(regKey))
            {
                return key == null ? null : key.GetValue(name);
            }
        }
    }
}
