/*
 * Works out the application's folders: a work root under the roaming application data folder, a
 * Configs folder beneath it, and a document folder. The document folder comes from a per-user or
 * machine-wide registry value, or else falls back to Root's Recent subfolder. Registry text may
 * name a special folder by keyword or number, hold %VARIABLE% references or be a plain path, and
 * GetResolvedFolder turns each form into an absolute path with a trailing separator. Root and the
 * document folder are cached in static fields until Reset clears them; only the Root cache is
 * guarded by a lock.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace weldaVo.Utilities
{
    public static class SysWorkFolder
    {
        /// <summary>
        /// Lock object for computing and caching _workDir.
        /// </summary>
        private static readonly object _root = new object();

        /// <summary>
        /// Cache for Root; it is null until the first read and after Reset.
        /// </summary>
        private static string _workDir = null;
        public static string Root
        {
            get
            {
                return RecentSystemWorkPath();
            }
        }


        private const string CONFIGURATION_FOLDER = "Configs";
        /// <summary>
        /// consider branding, we need all external module use this method to get configure folder
        /// </summary>
        public static string ConfigureFolder
        {
            get
            {
                return GetConfigureFolder();
            }
        }

        private const string RECENT_FOLDER = "Recent";
        /// <summary>
        /// Cache for DocumentRoot, filled on the first read and cleared by Reset.
        /// </summary>
        private static string _docDir = null;
        public static string DocumentRoot
        {
            get
            {
                return DocRecentFolder();

            }
        }
        private static string GetConfigureFolder()
        {
            // For example, "...\weldaVo\Work\Configs\".
            return AddTrailingSeparator(Path.Combine(Root, CONFIGURATION_FOLDER));
        }

        /// <summary>
        /// The getter returns the resolved, created and writable folder rather than the raw
        /// registry text, while the setter stores raw text. Setting null or empty deletes the
        /// per-user value.
        /// </summary>
        public static string DocumentRegSetting
        {
            get
            {
                return GetSysFolder();
            }
            set
            {
                SetRegSetting("imRecentPath", value);
            }
        }

        /// <summary>
        /// Get resolved absolute path of the folder with trailing path separator
        /// </summary>
        public static string GetResolvedFolder(string folder)
        {
            // Null or empty input yields an empty string.
            if (string.IsNullOrEmpty(folder))
            {
                return string.Empty;
            }

            // Known %VARIABLE% references are expanded before anything else.
            GetValidPath(ref folder);

            // Because a trailing separator is added here, the separator search below always finds
            // one, so a single keyword such as "desktop" becomes "desktop\" with an empty
            // subfolder.
            folder = AddTrailingSeparator(folder);

            // A path that already exists is returned without further resolution.
            if (IWorkDirectory.Exists(folder))
            {
                return folder;
            }

            string fullPath = string.Empty;

            try
            {
                // Rooted paths are normalised by GetFullPath even when they do not exist; an
                // invalid one is only logged and falls through to keyword handling.
                if (Path.IsPathRooted(folder))
                {
                    fullPath = Path.GetFullPath(folder);
                    return AddTrailingSeparator(fullPath);
                }
            }
            catch (Exception e)
            {
                Log.Warn(folder + " is not a valid path: " + e.Message + ".");
            }

            char[] seps = new char[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar };
            int separator = folder.IndexOfAny(seps);

            // A leading separator, as in "\share\x\", makes the input come back unchanged.
            if (separator == 0)
            {
                return folder;
            }

            // Example: "documents\Work\" gives specFolder "documents" and subFolder "Work\", which
            // is appended below to the path returned for Documents.
            string specFolder = separator > 0 ? folder.Substring(0, separator) : folder;
            string subFolder = separator > 0 ? folder.Substring(separator + 1) : "";

            specFolder = specFolder.ToLowerInvariant();

            try
            {
                // Each numeric string is accepted as an alias alongside its keyword; "16" and "0"
                // both map to the desktop directory.
                if (specFolder == "5" || specFolder == "mydocuments")
                    fullPath = IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.Personal);
                else if (specFolder == "26" ||
                  string.Compare(specFolder, "applicationdata", StringComparison.InvariantCultureIgnoreCase) == 0)
                    fullPath = IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                else if (specFolder == "28" ||
                  string.Compare(specFolder, "localapplicationdata", StringComparison.InvariantCultureIgnoreCase) == 0)
                    fullPath = IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                else if (specFolder == "46" ||
                  string.Compare(specFolder, "commondocuments", StringComparison.InvariantCultureIgnoreCase) == 0)
                    fullPath = IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                else if (specFolder == "16" || specFolder == "0" ||
                  string.Compare(specFolder, "desktop", StringComparison.InvariantCultureIgnoreCase) == 0)
                    fullPath = IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                else if (string.Compare(specFolder, "%temp%", StringComparison.CurrentCultureIgnoreCase) == 0)
                    fullPath = Path.GetTempPath();
                else if (string.Compare(specFolder, "documents", StringComparison.InvariantCultureIgnoreCase) == 0)
                    fullPath = FolderUtil.GetPath(KnownFolder.Documents);
                else if (string.Compare(specFolder, "downloads", StringComparison.InvariantCultureIgnoreCase) == 0)
                    fullPath = FolderUtil.GetPath(KnownFolder.Downloads);
                else
                {
                    // The whole path is kept, so no sub folder is added to it again.
                    fullPath = IWorkEnvironment.ExpandEnvironmentVariables(folder);
                    subFolder = string.Empty;
                }
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.Errors, e, $"GetEnvironmentVariable: {0}");
            }

            // An empty lookup result, such as FolderUtil returning empty or an exception above,
            // returns the separator-terminated input unchanged.
            if (string.IsNullOrEmpty(fullPath))
            {
                return folder;
            }

            return AddTrailingSeparator(Path.Combine(fullPath, subFolder));
        }

        /// <summary>
        /// Validate given path and do necessary processing
        /// </summary>
        private static void GetValidPath(ref string folder)
        {
            //Folder as env variable and with some other values
            if (string.IsNullOrEmpty(folder))
            {
                return;
            }

            // Each pass of the loop takes the next pair of % signs as one variable reference; a
            // lone % ends the loop.
            int envVarStartIndex = -1;
            int envVarEndIndex = -1;

            while ((envVarStartIndex = folder.IndexOf('%', envVarStartIndex + 1))>=0
                && (envVarEndIndex = folder.IndexOf('%', envVarStartIndex + 1))>0)
            {
                string envVar = folder.Substring(envVarStartIndex, envVarEndIndex - envVarStartIndex + 1);
                string expandedEnvVar = string.Empty;

                if (!string.IsNullOrEmpty(envVar))
                {
                    expandedEnvVar = IWorkEnvironment.ExpandEnvironmentVariables(envVar);
                    // An unknown variable expands to itself, so the search moves past its closing
                    // %. For example, with "%X%\%TEMP%" and X unset, "%X%" is skipped and "%TEMP%"
                    // is then found from index 4 and expanded.
                    if (string.Compare(expandedEnvVar, envVar, StringComparison.InvariantCulture) == 0)
                    {
                        envVarStartIndex = envVarEndIndex;
                    }

                    if (!string.IsNullOrEmpty(expandedEnvVar))
                    {
                        // Replace changes every occurrence of that reference. envVarStartIndex
                        // stays where it was, so the next search starts inside the inserted text.
                        folder = folder.Replace(envVar, expandedEnvVar);
                    }
                }
            }
        }

        public static void Reset()
        {
            // The next read of Root or DocumentRoot recomputes and re-caches each value.
            _workDir = null;
            _docDir = null;
        }

        private static string RecentSystemWorkPath()
        {
            lock (_root)
            {
                try
                {
                    // A cached value is returned without repeating the folder lookup.
                    if (!string.IsNullOrEmpty(_workDir))
                    {
                        return _workDir;
                    }
                    _workDir =
                      Path.Combine(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                      @"weldaVo\",
                      @"Work\");
                }
                catch (Exception e)
                {
                    Log.PublishException(ExceptionType.Errors, e, $"RecentSystemWorkPath");
                }
            }
            // If the lookup threw before anything was cached, _workDir is still null, and so is
            // the result.
            return _workDir;
        }

        private static string GetSysFolder()
        {
            Log.TraceEnter();

            // The raw setting may be null or empty; GetResolvedFolder then gives an empty string
            // and this method returns empty.
            string dir = GetRegSetting("imRecentPath");

            dir = GetResolvedFolder(dir);

            if (!string.IsNullOrEmpty(dir))
            {
                try
                {
                    // A missing folder is created before the writability check.
                    if (!IWorkDirectory.Exists(dir))
                    {
                        Log.Debug($"System document folder does not exist. Creating: {dir}");
                        IWorkDirectory.CreateDirectory(dir);
                    }

                    // The folder is returned only if FileUtil.IsLocationWritable accepts it.
                    // Otherwise, or on any exception, the result is empty so DocRecentFolder falls
                    // back to the default.
                    if (FileUtil.IsLocationWritable(dir))
                    {
                        Log.TraceExit($"Get writable sys folder {dir}");
                        return dir;
                    }

                    Log.Warn($"System document folder '{dir}' is not writable.");
                }
                catch (Exception e)
                {
                    Log.PublishException(ExceptionType.Errors, e,
                      $"Failed to create or access system document folder '{dir}'");
                }
            }

            Log.TraceExit();

            return string.Empty;
        }

        private static string GetRegSetting(string valueName)
        {
            Log.TraceEnter();

            string val = string.Empty;

            // Current User gets checked first (overrides everything else)
            using (var indKey = IWorkRegistry.CurrentUser().OpenSubKey(@"Software\weldaVo\Work\10.0\Client\", false))
            {
                // The key is opened read-only. A missing key gives null through ?., and a
                // non-string value gives null through as.
                val = indKey?.GetValue(valueName, null) as string;
            }

            // If not found - then check for globally defined values
            if (string.IsNullOrEmpty(val))
            {
                // The machine-wide key is read only when the per-user value is null or empty.
                using (var globKey = IWorkRegistry.LocalMachine().OpenSubKey(@"Software\weldaVo\Work\10.0\Client\", false))
                {
                    val = globKey?.GetValue(valueName, null) as string;
                }
            }
            Log.TraceExit($"Got '{val}' from '{valueName}'");
            return val;
        }

        private static void SetRegSetting(string subKey, string value)
        {
            Log.TraceEnter();

            if (!string.IsNullOrEmpty(value))
            {
                // Non-empty values are written to the per-user key, which is created if needed.
                using (var ikey = IWorkRegistry.CurrentUser().CreateSubKey(@"Software\weldaVo\Work\10.0\Client\", RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    ikey?.SetValue(subKey, value);
                }
            }
            else
            {
                using (var indKey = IWorkRegistry.CurrentUser().OpenSubKey(@"Software\weldaVo\Work\10.0\Client\", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.SetValue))
                {
                    // An empty value removes the per-user entry; false means a missing value is
                    // not an error, and a missing key leaves indKey null.
                    indKey?.DeleteValue(subKey, false);
                }
            }
            Log.TraceExit($"Set '{subKey}' as '{value}'.");
        }

        private static string DocRecentFolder()
        {
            // Once cached, the registry is not read again until Reset.
            if (!string.IsNullOrEmpty(_docDir))
            {
                return _docDir;
            }

            // Reads through the property getter, so the folder is resolved, created and checked
            // for writability here.
            string folder = DocumentRegSetting;

            if (!string.IsNullOrEmpty(folder))
            {
                _docDir = folder;
                return _docDir;
            }

            // With no usable registry folder, this falls back to Root's Recent subfolder.
            Fallback2Default(ref _docDir, RECENT_FOLDER);
            return _docDir;
        }

        private static void Fallback2Default(ref string currentDir, string subFolder)
        {
            if (!string.IsNullOrEmpty(currentDir))
            {
                return;
            }

            // For example, Root "...\weldaVo\Work\" gives "...\weldaVo\Work\Recent\". A non-empty
            // currentDir is left as it is.
            currentDir = Path.Combine(Root, subFolder);
            currentDir = AddTrailingSeparator(currentDir);
        }

        private static string AddTrailingSeparator(string sPath)
        {
            // Only the platform's main separator counts, so a path ending in the alternate
            // separator still gets one appended.
            if (!string.IsNullOrEmpty(sPath) && !sPath.EndsWith($"{Path.DirectorySeparatorChar}"))
            {
                sPath += Path.DirectorySeparatorChar;
            }

            return sPath;
        }
    }
}
