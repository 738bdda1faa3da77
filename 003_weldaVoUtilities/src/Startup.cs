using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.Serialization.Json;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

namespace weldaVo.Utilities
{
    public static class Startup
    {
        public static void FixEnvironmentVariables()
        {
            // Update environment variables accordingly if they do not equal to current windows accounts
            // It supports to do the check even AD temp profile is used in computer current path scenario
            if (string.Compare(Environment.GetEnvironmentVariable(@"USERPROFILE"),
                               Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                               ignoreCase: true,
                               culture: CultureInfo.InvariantCulture) != 0)
            {
                // All three variables are reset together, and only when USERPROFILE differs
                // case-insensitively from the account's real profile folder.
                // SetEnvironmentVariable without a target changes only this process's environment
                // block.
                Environment.SetEnvironmentVariable(@"USERPROFILE", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
                Environment.SetEnvironmentVariable(@"LOCALAPPDATA", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                Environment.SetEnvironmentVariable(@"APPDATA", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            }

            // Ensure APPDATA and LOCALAPPDATA are always available even if environment variables are deleted/overwritten
            if (Environment.GetEnvironmentVariable("APPDATA") == null)
            {
                // This runs after the reset above, so it fills only a variable that is still
                // unset; GetEnvironmentVariable returns null for an unset one. A null from the
                // known-folder lookup falls back to <profile>\AppData\Roaming.
                var appdata_path = WEnvironment.GetFolderPath(WEnvironment.SpecialFolder.APPDATA);
                if (appdata_path == null)
                {
                    // Fallback to UserProfile folder
                    appdata_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "AppData", "Roaming");
                }
                Environment.SetEnvironmentVariable("APPDATA", appdata_path);
            }

            if (Environment.GetEnvironmentVariable("LOCALAPPDATA") == null)
            {
                // Same rule as for APPDATA, with a fallback to <profile>\AppData\Local.
                var localappdata_path = WEnvironment.GetFolderPath(WEnvironment.SpecialFolder.LOCALAPPDATA);
                if (localappdata_path == null)
                {
                    // Fallback to UserProfile folder
                    localappdata_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "AppData", "Local");
                }
                Environment.SetEnvironmentVariable("LOCALAPPDATA", localappdata_path);
            }
        }

        /// <summary>
        /// Mark files and SXS
        /// 
        /// Writes a mark file describing the current process and its work location,
        /// so that side-by-side cleanup can find it.
        /// </summary>
        public static void WriteMarkFileForSxsCleanup()
        {
            // Any failure here, including access or IO errors, is swallowed, and startup goes on
            // without a mark file.
            try
            {
                //1. Check if [C:\ProgramData\weldaVo\Work\weldaVoWorkDesktopforWindows] exist or not
                //   The mark file writing will be skipped if original build version does not exist.
                string originalWorkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"weldaVo\Work\weldaVoWorkDesktopforWindows");
                if (!IWorkDirectory.Exists(originalWorkPath))
                    return;

                //2. Check "mark files" folder is existing under the installation folder or not
                string markFilesPath = Path.Combine(originalWorkPath, "mark files");
                if (!IWorkDirectory.Exists(markFilesPath))
                {
                    // create new work folder
                    IWorkDirectory.CreateDirectory(markFilesPath);
                }

                //3. Write data into file <processName>.<username>.json under "mark files" folder
                //   Format in JSON: {"ProcessId":5920,"WorkLocation":"C:\\ProgramData\\weldaVo\\Work\\weldavoworkdesktopforwindows\\10.5.0.57"}
                string workLocation = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(IWorkAssembly.GetExecutingAssembly().CodeBase).Path)).ToLowerInvariant();
                // Only a process whose lowercased assembly folder contains this segment gets a
                // mark file. From any other location the method returns without writing.
                if (!workLocation.Contains(@"weldavo\work\"))
                        return;

                var process = IWorkProcess.GetCurrentProcess();
                SxsCleanupMarkFileData markData = new SxsCleanupMarkFileData()
                {
                    ProcessId = process.Id,
                    WorkLocation = workLocation
                };
                // One file per process name and user name. The user name is lowercased with spaces
                // turned into underscores, so process "Client" and user "Test User" give
                // "Client.test_user.json". A later start of the same process for the same user
                // overwrites it.
                string wrapFileName = Path.Combine(markFilesPath, $"{process.ProcessName}.{IWorkEnvironment.UserName().Replace(' ', '_').ToLowerInvariant()}.json");
                IWorkFile.WriteAllText(wrapFileName, ToJsonString(markData));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns an empty string for null input. Otherwise returns the UTF-8 JSON of input,
        /// serialized as type T.
        /// </summary>
        private static string ToJsonString<T>(T input) where T : class
        {
            if (input == null)
            {
                return string.Empty;
            }

            string json = string.Empty;

            using (var stream = new MemoryStream())
            {
                var serializer = new DataContractJsonSerializer(typeof(T), new DataContractJsonSerializerSettings() { UseSimpleDictionaryFormat = true });
                serializer.WriteObject(stream, input);

                byte[] buffer = stream.GetBuffer();
                // GetBuffer returns the whole internal buffer, which can be longer than the
                // written JSON and padded with zero bytes. Cutting the text at the first zero byte
                // keeps that padding out of the file.
                int terminator = Array.IndexOf(buffer, (byte)0);
                json = Encoding.UTF8.GetString(buffer, 0, terminator == -1 ? buffer.Length : terminator);
            }

            return json;
        }
    }

    /// <summary>
    /// Representing the data need to be stored in mark files/SXS management
    /// </summary>
    internal class SxsCleanupMarkFileData
    {
        public int ProcessId { get; set; }
        public string WorkLocation { get; set; }
    }
}
