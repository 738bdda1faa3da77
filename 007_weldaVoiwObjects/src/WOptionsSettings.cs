using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using System;
using System.Globalization;
using System.Linq;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// This class contains DMS server settings retrieved from the iw_options table in MHS.
    /// </summary>
    public static class WOptionsSettings
    {
        #region Sub-classes
        /// <summary>
        /// This class contains the settings required by the weldaVo Work Agent Auto Update function.
        /// </summary>
        public static class AutoUpdate
        {
            #region Options Read From Server

            /// <summary>
            /// True if the process firing the Auto Update shows the user a screen with channel selection.  Defaults to true.
            /// </summary>
            public static Boolean ChannelSelectionEnabled
            {
                get
                {
                    // Starts true, and only an explicit value that parses as false turns channel
                    // selection off. An unparseable value keeps the default.
                    Boolean retVal = true;

                    Boolean enabled;
                    // The fallback "Y" means a missing option counts as enabled.
                    if (WOptionsManager.GetOptionValue(WServerMgr.InstanceEx.Options,
                        "workagent", "EnableAutoUpdateChannelSelection", "Y").ToBoolean(out enabled))
                    {
                        if (false == enabled)
                        {
                            retVal = false;
                        }
                    }
                    return retVal;
                }
            }

            /// <summary>
            /// The URI for the Beamer What is new page
            /// </summary>
            public static Uri BeamerWhatIsNew
            {
                get
                {
                    string value = RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Agent\", "BeamerWhatIsNew", "");
                    // An empty or malformed stored string yields null rather than throwing, so
                    // callers must handle a null Uri.
                    if (string.IsNullOrEmpty(value) ||
                        !Uri.IsWellFormedUriString(value, UriKind.Absolute))
                        return null;

                    return new Uri(value, UriKind.Absolute);
                }
                set
                {
                    // Null is allowed and clears the stored value to an empty string, which the
                    // getter then reads back as null.
                    if (value != null)
                    {
                        // Only absolute, well-formed URIs are stored, which keeps the registry
                        // value readable by the getter's IsWellFormedUriString check.
                        if (!value.IsAbsoluteUri || !value.IsWellFormedOriginalString())
                            throw new ArgumentException(@"bad formed Uri value", "value");
                    }

                    // The value is written as AbsoluteUri, so the stored text is the normalized
                    // form and may differ from the string the Uri was built from.
                    RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Agent\", "BeamerWhatIsNew", (value == null) ? "" : value.AbsoluteUri);
                }
            }

            /// <summary>
            /// The time when the registry value is refreshed from the server.
            /// Note: this value may NOT in UTC (since the MHS server could be installed in other timezones).
            /// </summary>
            public static DateTime BeamerWhatIsNewCachedTime
            {
                get
                {
                    // The stored string goes through the same WRestJsonConvert serializer on read
                    // and write, so the two accessors must keep using the same pair.
                    return WRestJsonConvert.DeserializeDateTime(RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Agent\", @"BeamerWhatIsNewCachedTime", ""));
                }
                set
                {
                    RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Agent\", @"BeamerWhatIsNewCachedTime", WRestJsonConvert.SerializeDateTime(value));
                }
            }


            /// <summary>
            /// If set, mandatory updates will countdown N days before automatic installation; otherwise updates are performed immediately.  Defaults to null.
            /// This is for mandatory option only ( updateCadence is set to 0, which is the default mode).
            /// </summary>
            public static double? UpdateCountdownInDays
            {
                get
                {
                    // Null means no countdown. It covers both a missing option and a value that
                    // does not parse as a double.
                    double? retVal = null;
                    string strNumberOfDays = WOptionsManager.GetOptionValue(
                        WServerMgr.InstanceEx.Options, "workagent", "UpdateCountdownInDays", "");
                    double doubleVal;
                    // double.TryParse uses the current culture, so a value such as "1.5" parses
                    // differently depending on the machine's decimal separator.
                    if (!string.IsNullOrEmpty(strNumberOfDays) && double.TryParse(strNumberOfDays, out doubleVal))
                    {
                        retVal = doubleVal;
                    }
                    return retVal;
                }
            }

            /// <summary>
            /// The cached due date of update automatic installation
            /// Note: this is cached date since daylight saving time changes could cause the recalculation of DueDate incorrect
            /// Note: this value may NOT in UTC (since the MHS server could be installed in other timezones).
            /// </summary>
            public static DateTime CachedUpdateDueDate
            {
                get
                {
                    return WRestJsonConvert.DeserializeDateTime(RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Agent\", @"CachedUpdateDueDate", ""));
                }
                set
                {
                    RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Agent\", @"CachedUpdateDueDate", WRestJsonConvert.SerializeDateTime(value));
                }
            }
            /// <summary>
            /// Remove the previous cached value when due date was delayed.
            /// </summary>
            public static void RemoveCachedUpdateDueDate()
            {
                // Deleting the value, rather than writing a blank, leaves the getter to read an
                // empty string from the default.
                RegistryHandler.DeleteStringValue(@"Software\weldaVo\Work\10.0\Client\Agent\", @"CachedUpdateDueDate");
            }
            /// <summary>
            /// Check whether show auto update menus enabled, defaults to false (show menus)
            /// </summary>
            public static bool HideAutoUpdateOptionEnabled()
            {
                bool retVal = false;
                // This uses WServerMgr.Instance, not InstanceEx as the other AutoUpdate options
                // do. A null or empty options set returns false, which means the menus stay shown.
                IWOptions iwOptions = WServerMgr.Instance.Options;
                if (iwOptions != null && iwOptions.Count > 0)
                {
                    IWOption option = iwOptions.ItemByName("workagent");
                    if (option != null)
                    {
                        IWOptionKeys keys = option.OptionNameValueCollection;
                        if (keys != null && keys.Count > 0)
                        {
                            IWContextItem item = keys.ItemByName("HideAgentAutoUpdateMenu");
                            if (item != null)
                            {
                                // Option values are not always strings, so anything else falls
                                // back to ToString().
                                string value = item.Object as string;
                                if (value == null) value = item.Object.ToString();

                                // Only "Y", "true" (either case) or "1" hide the menus. Any other
                                // value, including "N", leaves them shown.
                                retVal = !string.IsNullOrEmpty(value) && (string.Compare(value, "Y", StringComparison.OrdinalIgnoreCase) == 0 ||
                                                                               string.Compare(value, "true", StringComparison.OrdinalIgnoreCase) == 0 ||
                                                                               string.Compare(value, "1", StringComparison.Ordinal) == 0);
                            }
                        }
                        // This is logged only when a "workagent" option exists, whether or not the
                        // key is present.
                        Log.Debug(string.Format(@"HideAutoUpdateOptionEnabled: {0}", retVal), 0);
                    }
                }
                return retVal;
            }
            #endregion

            #region Options To Be Read From Server

            /// <summary>
            /// Receive both mandatory and optional updates, defaults to false
            /// </summary>
            public static uint? AutoDownloadUpdate
            {
                get
                {
                    // This is read from the current-user hive under the WorkAgent key, not the
                    // 10.0 Client key. Null means the value is absent.
                    return RegistryHandler.GetDWORDValueEx(
                        Microsoft.Win32.Registry.CurrentUser
                        , @"Software\weldaVo\WorkAgent\AutoUpdate"
                        , @"Auto Download Update");
                }
            }

            #endregion
        }

        /// <summary>
        /// This class contains the settings required for Work Footer
        /// </summary>
        public static class Footer
        {
            #region Options Read From Server
            /// <summary>
            /// Read option footer.FontName. If not existing return string "". Note option is per datasource
            /// </summary>
            public static string FontName
            {
                get
                {
                    return WOptionsManager.GetOptionValue(WServerMgr.Instance.Options, @"footer", @"FontName", "");
                }
            }

            /// <summary>
            /// Read option footer.FontSize. If not defined it returns -1. Note option is per datasource
            /// </summary>
            public static int FontSize
            {
                get
                {
                    // -1 marks an undefined size, so callers must check for it before using the
                    // value as a font size.
                    return WOptionsManager.GetOptionValueAsInt(WServerMgr.Instance.Options, @"footer", @"FontSize", -1);
                }
            }

            /// <summary>
            /// Read option footer.Alignment. If not existing return string "". Note option is per datasource
            /// </summary>
            public static string Alignment
            {
                get
                {
                    return WOptionsManager.GetOptionValue(WServerMgr.Instance.Options, @"footer", @"Alignment", "");
                }
            }

            #endregion
        }

        /// <summary>
        /// This class contains the settings required by the information about weldaVo Work OLE Linking.
        /// </summary>
        public static class OleLinking
        {
            /// <summary>
            /// Determines whether the OLE Linking feature is enabled on drive.
            /// </summary>
            public static bool FeatureEnabledOnDrive
            {
                get { return WRestAgency.DriveAgent.IsIntegratedOleLinkingFeatureSupported; }
            }

            /// <summary>
            /// A Task-based wrapper for weldaVo Work to check whether the OLE Linking is enabled on drive.
            /// </summary>
            /// <returns></returns>
            public static async System.Threading.Tasks.Task<bool> FeatureEnabledOnDriveAsync()
            {
                // The async variant queries the drive agent only. It does not include the server
                // option, unlike FeatureEnabled.
                return await WRestAgency.DriveAgent.IsIntegratedOleLinkingFeatureSupportedAsync();
            }

            /// <summary>
            /// Determines whether the OLE Linking feature is enabled.
            /// </summary>
            public static bool FeatureEnabled
            {
                get
                {
                    // Both the server option and drive support must be true. Because of
                    // short-circuit evaluation, the drive is queried only when the option is on.
                    return WOptionsManager.GetOptionValueAsBoolean(
                        WServerMgr.InstanceEx.Options, @"integration", @"weldaVoOleLinking", false) && FeatureEnabledOnDrive;
                }
            }


            /// <summary>
            /// Check if the option for OLE is enabled. Not valid unless <see cref="WServerMgr.UpdateOptionsCache"/> has been called first.
            /// </summary>
            public static bool OptionEnabled
            {
                get
                {
                    return WOptionsManager.GetOptionValueAsBoolean(
                        WServerMgr.InstanceEx.Options, @"integration", @"weldaVoOleLinking", false);
                }
            }

            /// <summary>
            /// Check if the user wants to be asked when E-Mail 2.0 classic links are opened
            /// </summary>
            public static bool AskBeforeConvertClassLinks
            {
                get
                {
                    bool retVal;
                    // The default of 1 means the user is asked unless the value is explicitly set
                    // to 0 or cannot be parsed as true.
                    return (RegistryHandler.GetDWORDValue(@"Software\weldaVo\Work\10.0\Client\Office\", @"AskBeforeConvertClassLinks", 1).ToBoolean(out retVal) && retVal == true);
                }
                set
                {
                    RegistryHandler.SetDWORDValue(@"Software\weldaVo\Work\10.0\Client\Office\", @"AskBeforeConvertClassLinks", value == true ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// This class contains the settings required by the information about weldaVo Work Outlook.
        /// </summary>
        public static class Outlook
        {
            #region Options Read From Server

            /// <summary>
            /// The maximum size of attachment of Outlook e-mail that will be saved (from Outlook, using MailItem.SaveAs)
            /// </summary>
            public static int MaxOutgoingAttachmentSizeInMB
            {
                get
                {
                    int retVal;

                    // A missing or non-numeric option yields -1, which callers must treat as "no
                    // limit configured" rather than as a size.
                    if (!int.TryParse(WOptionsManager.GetOptionValue(WServerMgr.Instance.Options,
                        @"Outlook", @"MaxOutgoingAttachmentSizeInMB", ""), out retVal))
                    {
                        retVal = -1;
                    }
                    return retVal;
                }
            }
            #endregion
        }

        /// <summary>
        /// This class contains the settings required by the information about weldaVo Work Enhanced Accessibility.
        /// </summary>
        public static class Accessibility
        {
            /// <summary>
            /// The Enhanced Accessibility option.
            /// </summary>
            public static bool Enhanced
            {
                get
                {
                    return WOptionsManager.GetOptionValueAsBoolean(
                        WServerMgr.InstanceEx.Options, @"common", @"weldaVoEnhancedAccessibility", false);
                }
            }
        }

        public static class WebView2
        {
            public static bool ResetCacheFolderOnStartup
            {
                get
                {
                    bool resetWebView2CacheFolderOnStartup = false;
                    // The server option wins whenever it parses as a boolean. The local registry
                    // value, defaulting to 0 (false), is consulted only when the server value is
                    // missing or unparseable.
                    if (!WOptionsManager.GetOptionValue(WServerMgr.Instance.Options, @"common", @"iwResetWebView2CacheFolderOnStartup", "")
                        .ToBoolean(out resetWebView2CacheFolderOnStartup))
                    {
                        RegistryHandler.GetDWORDValue(@"Software\weldaVo\Work\10.0\Client\Office\", @"ResetWebView2CacheFolderOnStartup", 0)
                            .ToBoolean(out resetWebView2CacheFolderOnStartup);
                    }
                    return resetWebView2CacheFolderOnStartup;
                }
            }

            public static string WebView2ExecutableFolder
            {
                get
                {
                    string retVal = RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\", @"WebView2ExecutableFolder", "");
                    // The current-user value takes precedence, and local machine is used only when
                    // the user value is empty.
                    if (string.IsNullOrEmpty(retVal))
                    {
                        retVal = RegistryHandler.GetStringValue(Microsoft.Win32.RegistryHive.LocalMachine, @"Software\weldaVo\Work\10.0\Client\", @"WebView2ExecutableFolder", "");
                    }
                    return retVal;
                }
            }

            public static bool SetProcessDpiAwarenessContextFlag
            {
                get
                {
                    bool retVal = false;
                    // The parse result is ignored. A missing or unparseable option leaves retVal
                    // false.
                    WOptionsManager.GetOptionValue(WServerMgr.Instance.Options, @"common", @"SetProcessDpiAwarenessContextFlag", "")
                        .ToBoolean(out retVal);

                    return retVal;
                }
            }
        }

        public static class Installer
        {
            /// <summary>
            /// The time when the last installation completed successfully
            /// Note: this value may NOT in UTC (since the MHS server could be installed in other timezones).
            /// </summary>
            public static System.DateTime LastInstallTime
            {
                get
                {
                    return WRestJsonConvert.DeserializeDateTime(RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Installer\", @"LastInstallTime", ""));
                }
                set
                {
                    RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Installer\", @"LastInstallTime", WRestJsonConvert.SerializeDateTime(value));
                }
            }

            /// <summary>
            /// The URI for the What is new page
            /// </summary>
            public static Uri WhatIsNew
            {
                get
                {
                    string value = RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Installer\", "WhatIsNew", "");
                    if (string.IsNullOrEmpty(value) ||
                        !Uri.IsWellFormedUriString(value, UriKind.Absolute))
                        return null;

                    return new Uri(value, UriKind.Absolute);
                }
                set
                {
                    if (value != null)
                    {
                        if (!value.IsAbsoluteUri || !value.IsWellFormedOriginalString())
                            throw new ArgumentException(@"bad formed Uri value", "value");
                    }

                    RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Installer\", "WhatIsNew", (value == null) ? "" : value.AbsoluteUri);
                }
            }

        }

        /// <summary>
        /// This class contains the settings required by the information about weldaVo Work Office Integrations.
        /// </summary>
        public static class Office
        {
            #region Constants

            #region Registry key Names

            public const string RecentFolders = @"Recent Folders";

            #endregion
            #endregion

            /// <summary>
            /// Get the last save location (folder or workspace) in the given DMS
            /// </summary>
            /// <param name="serverName">The name of DMS.</param>
            /// <returns>The last save location in the given DMS, in the form of a WFolder object</returns>
            public static IWObject GetLastSaveLocation(string serverName)
            {
                // Whitespace-only names are rejected here, while the setters below silently ignore
                // them.
                if (string.IsNullOrWhiteSpace(serverName))
                    throw new ArgumentNullException(@"serverName");

                IWObject retVal = null;
                // The server name is lower-cased so the registry value name is the same regardless
                // of the caller's casing.
                string value = RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Office\LastLocation\", serverName.ToLowerInvariant(), "");

                if (WFolder.IsWellFormedIdString(value))
                {
                    try
                    {
                        // Any failure to resolve the stored ID, such as a deleted folder or a
                        // server error, is swallowed and gives null.
                        retVal = WObject.FromID(value, serverName);
                    }
                    catch { }
                }
                return retVal;
            }

            /// <summary>
            /// Set the last save location (folder or workspace) in the given DMS
            /// </summary>
            /// <param name="serverName">The name of DMS.</param>
            /// <param name="obj">Set the last save location (folder or workspace) in the given DMS, in the form of an IWObject object</param>
            public static void SetLastSaveLocation(string serverName, IWObject obj)
            {
                // Invalid input is ignored rather than thrown, so an existing stored location is
                // never overwritten with a bad ID.
                if (string.IsNullOrWhiteSpace(serverName) || obj == null || !WFolder.IsWellFormedIdString(obj.ID))
                    return;

                RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Office\LastLocation\", serverName.ToLowerInvariant(), obj.ID);
            }

            /// <summary>
            /// Get the last Open location (folder or workspace) in the given DMS
            /// </summary>
            /// <param name="serverName">The name of DMS.</param>
            /// <returns>The last Open location in the given DMS, in the form of a WFolder object</returns>
            public static IWObject GetLastOpenLocation(string serverName)
            {
                if (string.IsNullOrWhiteSpace(serverName))
                    throw new ArgumentNullException(@"serverName");

                IWObject retVal = null;
                // Open, save and plain "last location" all share the same registry value per
                // server, so setting one changes what all three getters return.
                string value = RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Office\LastLocation\", serverName.ToLowerInvariant(), "");

                if (WFolder.IsWellFormedIdString(value))
                {
                    try
                    {
                        retVal = WObject.FromID(value, serverName);
                    }
                    catch { }
                }
                return retVal;
            }

            /// <summary>
            /// Set the last Open location (folder or workspace) in the given DMS
            /// </summary>
            /// <param name="serverName">The name of the DMS.</param>
            /// <param name="obj">The folder most recently used as an Open location in that DMS.</param>
            public static void SetLastOpenLocation(string serverName, IWObject obj)
            {
                if (string.IsNullOrWhiteSpace(serverName))
                    return;

                // Unlike the other setters, a null object or ID is written as an empty string,
                // which clears the shared location. An ID that is not well formed is stored as it
                // is, and the getters will then return null for it.
                string value = (obj == null) ? "" : obj.ID ?? string.Empty;
                RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Office\LastLocation\", serverName.ToLowerInvariant(), value);
            }

            /// <summary>
            /// Get the last open/save location (folder or workspace) in the given DMS
            /// </summary>
            /// <param name="serverName">The name of DMS.</param>
            /// <returns>The last open/save location in the given DMS, in the form of a WFolder object</returns>
            public static IWObject GetLastLocation(string serverName)
            {
                if (string.IsNullOrWhiteSpace(serverName))
                    throw new ArgumentNullException(@"serverName");

                IWObject retVal = null;
                string value = RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Office\LastLocation\", serverName.ToLowerInvariant(), "");

                if (WFolder.IsWellFormedIdString(value))
                {
                    try
                    {
                        retVal = WObject.FromID(value, serverName);
                    }
                    catch { }
                }
                return retVal;
            }

            /// <summary>
            /// Set the last open/save location (folder or workspace) in the given DMS
            /// </summary>
            /// <param name="serverName">The name of DMS.</param>
            /// <param name="obj">Set the last open/save location (folder or workspace) in the given DMS, in the form of an IWObject object</param>
            public static void SetLastLocation(string serverName, IWObject obj)
            {
                if (string.IsNullOrWhiteSpace(serverName) || obj == null || !WFolder.IsWellFormedIdString(obj.ID))
                    return;

                RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Office\LastLocation\", serverName.ToLowerInvariant(), obj.ID);
            }
        }

        /// <summary>
        /// This class contains the settings required by the information about weldaVo Work Native File Dialog.
        /// </summary>
        public static class NativeFilePicker
        {
            #region Constants

            public const string XPathPrefix = @"//NativeFilePickerSettings/";
            public const string RootRegistryKey = "Software\\weldaVo\\Work\\10.0\\NativeFilePicker";
            private const string EnableNativeFilePickerOptionPath = "//NativeFilePickerSettings/EnableNativeFilePicker";
            private const string NativeFilePickerAsDefaultOptionPath = "//NativeFilePickerSettings/NativeFilePickerAsDefault";
            private const StringComparison _ignoreCase = StringComparison.OrdinalIgnoreCase;

            #endregion

            /// <summary>
            /// Get the path to the configuration file currently in use
            /// </summary>
            public static string ConfigFilePath
            {
                get
                {
                    // The local AppData file, when present, overrides the roaming one. The roaming
                    // path is returned even if that file does not exist.
                    if (System.IO.File.Exists(LocalAppDataConfigFilePath))
                    {
                        return LocalAppDataConfigFilePath;
                    }
                    else
                    {
                        return RoamingAppDataConfigFilePath;
                    }
                }
            }

            /// <summary>
            /// Cache followed with file reading changes
            /// </summary>
            private static System.Xml.XPath.XPathNavigator _navigatorCache = null;

            /// <summary>
            /// A lock target to this cache
            /// </summary>
            private static readonly object _lockTarget = new object();

            /// <summary>
            /// Latest time of request
            /// </summary>
            private static DateTime _recentRequestTime = DateTime.MinValue;

            /// <summary>
            /// Get the XPathNavigator to the document
            /// </summary>
            /// <returns>null if failed, otherwise the XPathNavigator</returns>
            public static System.Xml.XPath.XPathNavigator GetXPathNavigator()
            {
                // The path is resolved before the cache check, so it is computed even when the
                // cached navigator is returned.
                string filePath = ConfigFilePath;

                // Results are reused for 2 seconds. This check runs outside the lock, so
                // concurrent callers may read the cache while it is being replaced.
                if (DateTime.UtcNow - _recentRequestTime < TimeSpan.FromSeconds(2))
                {
                    return _navigatorCache;
                }

                lock (_lockTarget)
                {
                    _navigatorCache = GetXPathNavigator(filePath);
                    // The timestamp advances only on success, so a missing or unreadable file is
                    // retried on every call instead of being cached as null.
                    if (_navigatorCache != null)
                    {
                        _recentRequestTime = DateTime.UtcNow;
                    }
                }

                return _navigatorCache;
            }
            /// <summary>
            /// Get the XPathNavigator to the document with specified file path
            /// </summary>
            /// <param name="filePath">The path to the document</param>
            /// <returns>null if failed, otherwise the XPathNavigator</returns>
            public static System.Xml.XPath.XPathNavigator GetXPathNavigator(string filePath)
            {
                // A missing file is a normal case and returns null without logging.
                if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath))
                {
                    return null; //nothing found
                }

                try
                {
                    // The stream is disposed explicitly so the file is closed when we are finished.

                    using (System.IO.Stream documentStream = System.IO.File.OpenRead(filePath))
                    {
                        System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings()
                        {
                            // DTDs are prohibited to guard against entity expansion attacks,
                            // and external resources are not resolved.

                            DtdProcessing = System.Xml.DtdProcessing.Prohibit,
                            XmlResolver = null
                        };

                        // The whole document is loaded into the XPathDocument before the reader
                        // and stream are disposed, so the returned navigator does not depend on
                        // the file staying open.
                        using (System.Xml.XmlReader documentReader = System.Xml.XmlReader.Create(documentStream, settings))
                        {
                            System.Xml.XPath.XPathDocument xpathDoc = new System.Xml.XPath.XPathDocument(documentReader);

                            // Convert it to an XPathNavigator so we can perform XPath queries
                            return xpathDoc.CreateNavigator();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Read or parse errors are only logged at debug level, and the caller receives
                    // null as if no file existed.
                    Log.Debug("Failed to read options file from '" + filePath + "'", 0);
                    Log.Debug(ex.Message, 0);
                    return null;
                }
            }

            /// <summary>
            /// Both paths are computed once when the type initializes. A later change to the
            /// environment folder is not picked up.
            /// </summary>
            public static readonly string LocalAppDataConfigFilePath = System.IO.Path.Combine(IWorkEnvironment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)
                                                                                    , "weldaVo\\", "Work\\", "Configs\\", "imWorkOptions.xml");
            public static readonly string RoamingAppDataConfigFilePath = System.IO.Path.Combine(IWorkEnvironment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                                                                                    , "weldaVo\\", "Work\\", "Configs\\", "imWorkOptions.xml");

            /// <summary>
            /// Read the selection from registry hive
            /// </summary>
            private static bool? ReadRegistrySelection()
            {
                uint? optIn = RegistryHandler.GetDWORDValueEx(Microsoft.Win32.Registry.CurrentUser,
                                                     RootRegistryKey,
                                                     "OptIn");

                if (optIn.HasValue)
                {
                    // Any nonzero OptIn counts as opted in. Null means the user never chose.
                    return optIn.Value != 0;
                }

                return null;
            }

            /// <summary>
            /// Read the selection from XPathNavigator file
            /// </summary>
            private static bool ReadFilePickerEnabled()
            {
                System.Xml.XPath.XPathNavigator navigator = GetXPathNavigator();
                System.Xml.XPath.XPathNavigator enableSwitchNode = navigator?.SelectSingleNode(EnableNativeFilePickerOptionPath);

                // A missing file or node counts as enabled, so the picker is available by default.
                // Only "Y" (any case) enables it when the node exists; any other text disables it.
                return enableSwitchNode == null || string.Equals(enableSwitchNode.InnerXml, "Y", StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// Precedence: an explicit server disable wins, then the user's registry choice, then
            /// the server default. With no file and no registry value, the result is false.
            /// </summary>
            private static bool ReadFilePickerSettings()
            {
                System.Xml.XPath.XPathNavigator navigator = GetXPathNavigator();
                System.Xml.XPath.XPathNavigator enableSwitchNode = navigator?.SelectSingleNode(EnableNativeFilePickerOptionPath);
                System.Xml.XPath.XPathNavigator enableStatusNode = navigator?.SelectSingleNode(NativeFilePickerAsDefaultOptionPath);

                bool? serverEnabled = null;
                if (enableSwitchNode != null)
                {
                    serverEnabled = string.Equals(enableSwitchNode.InnerXml, "Y", StringComparison.OrdinalIgnoreCase);
                }

                bool? serverSelection = null;
                if (enableStatusNode != null)
                {
                    serverSelection = string.Equals(enableStatusNode.InnerXml, "Y", StringComparison.OrdinalIgnoreCase);
                }

                bool? localSelection = ReadRegistrySelection();

                //Server has precedence over local selection
                if (serverEnabled.HasValue && serverEnabled.Value == false)
                {
                    return false;
                }
                else if (localSelection != null)
                {
                    return localSelection.Value;
                }
                else
                {
                    return serverSelection.HasValue && serverSelection.Value;
                }
            }

            private static bool ReadNativeFilePickerAsDefault()
            {
                System.Xml.XPath.XPathNavigator navigator = GetXPathNavigator();
                System.Xml.XPath.XPathNavigator enableStatusNode = navigator?.SelectSingleNode(NativeFilePickerAsDefaultOptionPath);

                // A missing file or node means the picker is not the default.
                if (enableStatusNode == null)
                {
                    return false;
                }
                else
                {
                    return string.Equals(enableStatusNode.InnerXml, "Y", StringComparison.OrdinalIgnoreCase);
                }
            }

            //Options read from Server
            /// <summary>
            /// Check user has not opted out and server-side configuration allows native file picker for use
            /// </summary>
            public static bool Enabled
            {
                get
                {
                    return ReadFilePickerEnabled();
                }
            }

            /// <summary>
            /// Checks the user selected "weldaVo Work File Dialog" is turned on
            /// </summary>
            public static bool TurnedOn
            {
                get
                {
                    return ReadFilePickerSettings();
                }
            }

            /// <summary>
            /// Checks the native file picker should be used in order to open or save a file if there are DMS locations present
            /// </summary>
            public static bool AsDefault
            {
                get
                {
                    return ReadNativeFilePickerAsDefault();
                }
            }
        }

        /// <summary>
        /// This class contains the settings required by the weldaVo Work Email Filing features.
        /// </summary>
        public static class Filing
        {
            /// <summary>
            /// A flag indicating whether to open the message from online
            /// </summary>
            /// <remarks>
            /// Defaults to not opening the message online
            /// </remarks>
            public static bool OpenMessageFromOnline
            {
                get
                {
                    return WOptionsManager.GetOptionValueAsBoolean(
                        WServerMgr.Instance.Options, @"common", @"OpenMessageFromOnline", false);
                }
            }
        }

        /// <summary>
        /// This class contains the settings required by the information about weldaVo Work IWL and NRL.
        /// </summary>
        public static class IwlNrl
        {

            #region Functions

            #region Get


            /// <summary>
            /// Indicate the shell/open/command of Nrl file type. Default value is empty.
            /// </summary>
            public static string NrlShellOpenCommand
            {
                get
                {
                    // The empty value name reads the key's default value from HKEY_CLASSES_ROOT.
                    return RegistryHandler.GetStringValue(Microsoft.Win32.RegistryHive.ClassesRoot, @"Nrl\Shell\open\Command", "", string.Empty);
                }
            }

            #endregion
            #endregion
        }

        /// A sub-class to manage the settings relating to weldaVo Work Logger.
        public static class Logger
        {
            private static DateTime GetValue(string valueName)
            {
                string lastDateTime = RegistryHandler.GetStringValue(@"Software\weldaVo\Work\10.0\Client\Logger\", valueName, "");
                if (string.IsNullOrEmpty(lastDateTime))
                {
                    // An absent value gives DateTime.MinValue, which SetValue treats as "delete",
                    // so the two round-trip.
                    return DateTime.MinValue;
                }

                DateTime time;
                // If parsing fails, time is left as default(DateTime), which equals MinValue, so
                // unparseable values read the same as absent ones.
                if (DateTime.TryParse(lastDateTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out time))
                {
                    // assume if no timezone specified it is UTC
                    time = DateTime.SpecifyKind(time, DateTimeKind.Utc);
                }

                return time;
            }

            private static void SetValue(string valueName, DateTime value)
            {
                // Setting MinValue removes the registry value instead of storing a sentinel date.
                if (value == DateTime.MinValue)
                {
                    RegistryHandler.DeleteStringValue(@"Software\weldaVo\Work\10.0\Client\Logger\", valueName);
                }
                else
                {
                    RegistryHandler.SetStringValue(@"Software\weldaVo\Work\10.0\Client\Logger\", valueName, WRestJsonConvert.SerializeDateTime(value));
                }
            }

            #region Uploaded config files usage logs
            /// <summary>
            /// The time that client last printed an enterprise mode config file 
            /// </summary>
            public static DateTime LastCloudEMMPrintCachedTime
            {
                get
                {
                    // The registry value name puts "Print" before "EMM", unlike the property name,
                    // so renaming either side breaks reading values already stored.
                    return GetValue(@"LastCloudPrintEMMCachedTime");
                }
                set
                {
                    SetValue(@"LastCloudPrintEMMCachedTime", value);
                }
            }

            /// <summary>
            /// The time that client last printed a workspace config file 
            /// </summary>
            public static DateTime LastCloudWorkPrintCachedTime
            {
                get
                {
                    // The registry value name puts "Print" before "Work", unlike the property
                    // name.
                    return GetValue(@"LastCloudPrintWorkCachedTime");
                }
                set
                {
                    SetValue(@"LastCloudPrintWorkCachedTime", value);
                }
            }

            /// <summary>
            /// The time that client last loaded the enterprise mode local config file 
            /// </summary>
            public static DateTime LastCloudEMMConfigLocalFileCachedTime
            {
                get
                {
                    return GetValue(@"LastCloudEMMConfigLocalFileCachedTime");
                }
                set
                {
                    SetValue(@"LastCloudEMMConfigLocalFileCachedTime", value);
                }
            }

            /// <summary>
            /// The time that client last loaded the workspace local config file 
            /// </summary>
            public static DateTime LastCloudWorkConfigLocalFileCachedTime
            {
                get
                {
                    return GetValue(@"LastCloudWorkConfigLocalFileCachedTime");
                }
                set
                {
                    SetValue(@"LastCloudWorkConfigLocalFileCachedTime", value);
                }
            }

            /// <summary>
            /// The time that client last loaded the enterprise mode roaming config file 
            /// </summary>
            public static DateTime LastCloudEMMConfigRoamingFileCachedTime
            {
                get
                {
                    return GetValue(@"LastCloudEMMConfigRoamingFileCachedTime");
                }
                set
                {
                    SetValue(@"LastCloudEMMConfigRoamingFileCachedTime", value);
                }
            }

            /// <summary>
            /// The time that client last loaded the workspace roaming config file 
            /// </summary>
            public static DateTime LastCloudWorkConfigRoamingFileCachedTime
            {
                get
                {
                    return GetValue(@"LastCloudWorkConfigRoamingFileCachedTime");
                }
                set
                {
                    SetValue(@"LastCloudWorkConfigRoamingFileCachedTime", value);
                }
            }
            #endregion
        }
        #endregion
    }
}
