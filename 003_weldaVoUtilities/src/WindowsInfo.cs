using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Provides information about the Windows operating system
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class WindowsInfo
    {
        // Shared key path for Windows version information in registry
        private const string KEY_CURRENT_VERSION = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        // Cached values to avoid repeated lookups
        private static readonly Lazy<string> _displayVersion = new Lazy<string>(() =>
        {
            // DisplayVersion (e.g. "22H2") is read first; older releases only have ReleaseId (e.g.
            // "2004"), used as fallback.
            var value = RegistryHandler.GetStringValue(RegistryHive.LocalMachine, KEY_CURRENT_VERSION, "DisplayVersion", string.Empty);
            if (string.IsNullOrEmpty(value))
                value = RegistryHandler.GetStringValue(RegistryHive.LocalMachine, KEY_CURRENT_VERSION, "ReleaseId", string.Empty);
            return value;
        });
        /// <summary>
        /// The WMI query runs once per process; a failure is cached as an empty dictionary and is
        /// not retried.
        /// </summary>
        private static readonly Lazy<Dictionary<string, string>> _osInfo = new Lazy<Dictionary<string, string>>(() =>
        {
            var result = new Dictionary<string, string>();
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Caption, BuildNumber, Version FROM Win32_OperatingSystem"))
                {
                    // Win32_OperatingSystem normally has one instance; only the first one is read.
                    var obj = searcher.Get().Cast<ManagementObject>().FirstOrDefault();
                    if (obj != null)
                    {
                        // Null WMI properties become empty strings so callers never see null.
                        result["Caption"] = obj["Caption"]?.ToString()?.Trim() ?? string.Empty;
                        result["BuildNumber"] = obj["BuildNumber"]?.ToString()?.Trim() ?? string.Empty;
                        result["Version"] = obj["Version"]?.ToString()?.Trim() ?? string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to get OS information via WMI", ex);
            }
            return result;
        });
        /// <summary>
        /// UBR is a DWORD in the registry; the result depends on RegistryHandler returning it as a
        /// string, and is empty when absent.
        /// </summary>
        private static readonly Lazy<string> _ubr = new Lazy<string>(() =>
            RegistryHandler.GetStringValue(RegistryHive.LocalMachine, KEY_CURRENT_VERSION, "UBR", string.Empty));

        /// <summary>
        /// Gets a cached OS value by its key
        /// </summary>
        /// <returns>The value, or an empty string if not found</returns>
        private static string GetValue(string key)
        {
            // Missing keys, including every key after a failed WMI query, give an empty string
            // rather than throwing.
            return !_osInfo.Value.TryGetValue(key, out var res) ? string.Empty : res;
        }

        /// <summary>
        /// Gets the display version of the Windows OS
        /// </summary>
        public static string DisplayVersion => _displayVersion.Value;

        /// <summary>
        /// Gets the update building revision of the Windows OS
        /// </summary>
        public static string UBR => _ubr.Value;

        /// <summary>
        /// Gets the Caption from ManagementObject
        /// </summary>
        public static string Caption => GetValue("Caption");

        /// <summary>
        /// Gets the BuildNumber from ManagementObject
        /// </summary>
        public static string BuildNumber => GetValue("BuildNumber");

        /// <summary>
        /// Gets the Version from ManagementObject
        /// </summary>
        public static string Version => GetValue("Version");
    }
}
