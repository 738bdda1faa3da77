/*
 * Detects the locally installed Drive client and reads the settings it publishes in the registry.
 * IsDriveInstalled scans the machine-wide uninstall entries for a matching display name whose
 * install folder still exists. IsDriveRunning runs that install check first, then reads the
 * per-user Drive key for a recorded process id and confirms that a live process with that id has
 * the recorded executable name. LocalRestUrl and LocalApiToken read string values from the same
 * per-user key and return an empty string when the key or the value is absent.
 */
using weldaVo.Utilities;
using weldaVo.IWInterfaces;
using Microsoft.Win32;
using System;

namespace weldaVo.Work.RestServices
{
    public class WRestDriveConnector : IWDriveConnector
    {
        private const string WINDOWS_UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string KEY_VALUE_DISPLAY_NAME = @"DisplayName";
        private const string KEY_NAME_INSTALL_LOCATION = @"InstallLocation";
        private const string PRODUCT_DISP_NAME = @"weldaVo Drive";

        /// <summary>
        /// Callers can replace this delegate to supply another IWDriveConnector; by default it
        /// builds a new WRestDriveConnector on each call.
        /// </summary>
        public static Func<IWDriveConnector> CreateInstance { get; set; } = () => new WRestDriveConnector();

        /// <summary>
        /// Each read rescans the registry and touches the disk, so the result is not cached between
        /// calls.
        /// </summary>
        public bool IsDriveInstalled
        {
            get
            {
                bool isInstall = false;
                try
                {
                    var stopWatch = new System.Diagnostics.Stopwatch();
                    stopWatch.Start();
                    // Opens the 64-bit registry view of LocalMachine, so uninstall entries are
                    // read from that view.
                    using (IfIWorkRegistryKey regKey = IWorkRegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                    {
                        // Any exception raised while opening or enumerating these keys is caught
                        // below, logged, and leaves the result false.
                        using (IfIWorkRegistryKey sk = regKey.OpenSubKey(WINDOWS_UNINSTALL_KEY, false))
                        {
                            string[] skNames = sk.GetSubKeyNames();
                            foreach (string iwDriveSkName in skNames)
                            {
                                using (IfIWorkRegistryKey iwDriveSk = sk.OpenSubKey(iwDriveSkName, false))
                                {
                                    // A subkey that opens as null is skipped, because the
                                    // null-conditional call leaves name null.
                                    object name = iwDriveSk?.GetValue(KEY_VALUE_DISPLAY_NAME, null);
                                    // The display name must match exactly, ignoring case only; for
                                    // example "WELDAVO DRIVE" matches, but a name with trailing
                                    // text does not.
                                    if (name != null && ((name.ToString()).Equals(PRODUCT_DISP_NAME, StringComparison.OrdinalIgnoreCase)))
                                    {
                                        // Installed only if the install location still exists on disk.
                                        isInstall = IWorkDirectory.Exists((iwDriveSk.GetValue(KEY_NAME_INSTALL_LOCATION, null)?.ToString()));
                                        // The scan stops at the first matching entry even when its
                                        // install folder is missing. If two entries match and the
                                        // first is stale, the result is false.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    stopWatch.Stop();
                    Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");
                }
                catch (Exception e)
                {
                    // A failure is logged and reported as not installed, so callers get false
                    // rather than an exception.
                    Log.PublishException(ExceptionType.Failure, e);
                }
                Log.Debug($"weldaVo Drive installed: {isInstall}");
                return isInstall;
            }
        }

        /// <summary>
        /// Returns true only when Drive is installed and a verified process id greater than zero is
        /// found; otherwise driveRunningProcId stays 0.
        /// </summary>
        public bool IsDriveRunning(out int driveRunningProcId)
        {
            driveRunningProcId = default(int);
            // When the install check fails, the per-user registry key and the process list are
            // never read.
            if (!IsDriveInstalled)
                return false;
            driveRunningProcId = DriveRunningProcessId;
            return driveRunningProcId > 0;
        }

        /// <summary>
        /// Returns 0 when the key, the pid value or a matching process is missing, or when any step
        /// throws.
        /// </summary>
        private int DriveRunningProcessId
        {
            get
            {
                int procId = default(int);
                try
                {
                    var stopWatch = new System.Diagnostics.Stopwatch();
                    stopWatch.Start();
                    using (IfIWorkRegistryKey iwDriveKey = IWorkRegistry.CurrentUser().OpenSubKey(@"Software\weldaVo\Drive", false))
                    {
                        int pid = 0;
                        // If the key is absent, the null-conditional chain yields null and "==
                        // true" is false. A stored pid of 0 or below is also rejected.
                        if (iwDriveKey?.GetValue(@"drive_process_pid", null).ToInteger(out pid) == true && pid > 0)
                        {
                            IfIWorkProcess proc = IWorkProcess.GetProcessById(pid);
                            // Confirms the process with that id has the recorded name. For
                            // example, ProcessName "drive" becomes "drive.exe" and must equal
                            // drive_process_name, ignoring case. A pid reused by another program
                            // fails this check.
                            if (proc != null && ($"{proc.ProcessName}.exe").Equals(iwDriveKey.GetValue(@"drive_process_name", null) as string, StringComparison.OrdinalIgnoreCase))
                                procId = pid;
                        }
                    }
                    stopWatch.Stop();
                    Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");
                }
                catch (Exception e)
                {
                    Log.PublishException(ExceptionType.Failure, e);
                }
                Log.Debug($"weldaVo Drive running process id: {procId}");
                return procId;
            }
        }
        /// <summary>
        /// There is no exception handling here, so registry failures propagate to the caller. A
        /// missing key or value gives an empty string, and a found value is trimmed.
        /// </summary>
        public string LocalRestUrl
        {
            get
            {
                string url = string.Empty;
                using (IfIWorkRegistryKey iwDriveKey = IWorkRegistry.CurrentUser().OpenSubKey(@"Software\weldaVo\Drive", false))
                {
                    object localUrl = iwDriveKey?.GetValue(@"local_rest_url", null);
                    if (localUrl != null)
                        url = localUrl.ToString().Trim();
                }
                return url;
            }
        }

        /// <summary>
        /// Follows the same rules as LocalRestUrl: empty when the key or value is absent, trimmed
        /// otherwise, and errors are not caught.
        /// </summary>
        public string LocalApiToken
        {
            get
            {
                string apiToken = string.Empty;
                using (IfIWorkRegistryKey iwDriveKey = IWorkRegistry.CurrentUser().OpenSubKey(@"Software\weldaVo\Drive", false))
                {
                    object localToken = iwDriveKey?.GetValue(@"local_rest_api_token", null);
                    if (localToken != null)
                        apiToken = localToken.ToString().Trim();
                }
                return apiToken;
            }
        }
    }
}
