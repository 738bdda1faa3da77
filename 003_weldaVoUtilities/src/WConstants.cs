/*
 * Groups fixed strings and numbers into nested static classes by area: analytics event and
 * property names, registry key paths and value names, REST header and query names, file and folder
 * names, process and pipe names, and cleanup bounds. None of these classes holds state or runs
 * code; other code reads the values by name. Every member except the Measurement unit array is
 * const, so each value is copied into every assembly that uses it at compile time, and changing
 * one means rebuilding those callers too. The unit array is static readonly, which fixes only its
 * reference: any caller can still overwrite its four elements, B through GB.
 */
using System;
using System.Diagnostics;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Constants for work client.
    /// </summary>
    public static class WConstants
    {
        /// <summary>
        /// Constants related to measurement sizes
        /// </summary>
        public static class Measurement
        {
            // Follow guideline: https://support.microsoft.com/kb/908497 (do not use KiB)
            public static readonly string[] SIZES_STRING_REPRESENTATION = { "B", "KB", "MB", "GB" };
        }

        /// <summary>
        /// Constants used in Application Insights 
        /// </summary>
        public static class Analytics
        {
            /// <summary>
            /// Product identifiers for the 32-bit and 64-bit builds; the two strings differ only in
            /// their final architecture token.
            /// </summary>
            public const string WORKDESKTOP32BITPRODUCTID = "weldaVo Work Desktop for Windows x86";
            public const string WORKDESKTOP64BITPRODUCTID = "weldaVo Work Desktop for Windows x64";

            /// <summary>
            /// Registry key path and value name for the selected update channel.
            /// RegKey.KEY_AUTOUPDATE names the same key, because registry key names ignore case and
            /// the two strings differ only in the case of their first segment.
            /// </summary>
            public const string AUTOUPDATEREGISTRYKEYNAME = @"SOFTWARE\weldaVo\AgentServices\AutoUpdate";
            public const string AUTOUPDATEREGISTRYVALUENAME = "Selected Update Channel";

            /// <summary>
            /// Analytics property names. Most are camelCase but one is a phrase with a space, and
            /// each string is the property name itself, so any edit renames the property.
            /// </summary>
            public const string SEGMENTPROPERTYNAMECLIENTNAME = "clientName";
            public const string SEGMENTPROPERTYNAMECLIENTVERSION = "clientVersion";
            public const string SEGMENTPROPERTNAMECLIENTAPNAME = "clientAppName";
            public const string SEGMENTPROPERTYNAMECLIENTAPPVERSION = "clientAppVersion";
            public const string SEGMENTPROPERTYNAMECUSTOMERID = "customerId";
            public const string SEGMENTPROPERTYNAMECUSTOMERTYPE = "customerType";
            public const string SEGMENTPROPERTYNAMEDEVICE = "device";
            public const string SEGMENTPROPERTYNAMEUSERID = "User ID";
            public const string SEGMENTPROPERTYNAMEPRODUCTNAME = "productName";
            public const string SEGMENTPROPERTYNAMEPRODUCTVERSION = "productVersion";
            public const string SEGMENTPROPERTYNAMEOS = "os";
        }
        /// <summary>
        /// Event, property and label names for attachment management. The event name and the
        /// browser label are readable phrases, while the component and property names use
        /// code-style casing.
        /// </summary>
        public static class AttachmentManagerSegment
        {
            public const string ManageAttachmentsEvent = "Managed Attachments";
            public const string AttachmentsReorderProperty = "attachmentsReordered";
            public const string AttachmentsRenamedProperty = "attachmentsRenamed";
            public const string BrowerUsed = "Attachment Manager";
            public const string ClientComponent = "attachment_manager";
        }

        /// <summary>
        /// Constants for AutoUpdate feature.
        /// </summary>
        public static class AutoUpdate
        {
            /// <summary>
            /// Windows service name for the update manager; WorkAgent separately names the pipe
            /// used to reach that manager.
            /// </summary>
            public const string SERVICENAME_UPDATEMANAGER = "imUpdateManagerService";
            /// <summary>
            /// Relative folder with neither a leading nor a trailing backslash, so Path.Combine can
            /// join it onto a base folder and then join DATA_FILE_NAME onto the result.
            /// </summary>
            public const string WORK_FOLDER = @"weldaVo\Work\AutoUpdate";
            public const string DATA_FILE_NAME = "updateinfo.json";
        }

        public static class Coauthoring
        {
            /// <summary>
            /// Bare folder name with no separators, so it joins cleanly onto a base path.
            /// </summary>
            public const string PORTABLE_ROOT = "imPortable";

            /// <summary>
            /// Composite format with seven placeholders, {0} to {6}; string.Format must receive at
            /// least seven arguments or it throws FormatException. {4} and {5} follow the fixed
            /// text "WOPIServiceId_" and "WOPIUserId_" with no separator. {0} is followed directly
            /// by "/m365", so a first argument that ends in a slash produces a double slash.
            /// </summary>
            public const string NgcUrlTemplate = @"{0}/m365/api/v2/customers/{1}/libraries/{2}/wopi/files/{3}/WOPIServiceId_{4}/WOPIUserId_{5}/{6}";
        }

        /// <summary>
        /// Constants used in this project
        /// </summary>
        public static class Commands
        {
            // custom xml parts
            public const string CUSTOM_XML_PART_ID = "weldavo.xml";
            /// <summary>
            /// Element names inside the custom XML part: a properties root with child items for the
            /// document id, sender id, sender email, last-modified value and database. XML names
            /// are case-sensitive, so these must match the stored part exactly.
            /// </summary>
            public const string CUSTOM_XML_ITEM_ROOT_ID = "properties";
            public const string CUSTOM_XML_ITEM_DOC_ID = "documentid";
            public const string CUSTOM_XML_ITEM_SENDER_ID = "senderid";
            public const string CUSTOM_XML_ITEM_EMAIL = "senderemail";
            public const string CUSTOM_XML_ITEM_LAST_MODIFIED = "lastmodified";
            public const string CUSTOM_XML_ITEM_DATABASE = "database";
            /// <summary>
            /// Namespace that qualifies those elements; a lookup that uses a different namespace
            /// finds no match, even when the element names agree.
            /// </summary>
            public const string CUSTOM_XML_ITEM_NAMESPACE = @"http://www.docvendor.example/work/xmlschema";

            // PortableIDs
            public const string PORTABLE_ID_DATABASE = "offline";
            /// <summary>
            /// Portable IDs build on the offline database name. The root adds only "!", and the
            /// workspace, document and version forms add "0", "0.0" and "#.0" after it, giving
            /// "offline!0", "offline!0.0" and "offline!#.0". All parts are constants, so the
            /// concatenation happens at compile time.
            /// </summary>
            public const string PORTABLE_ID_NEW_ROOT = PORTABLE_ID_DATABASE + "!";
            public const string PORTABLE_ID_NEW_WORKSPACE = PORTABLE_ID_DATABASE + "!0";
            public const string PORTABLE_ID_NEW_DOCUMENT = PORTABLE_ID_DATABASE + "!0.0";
            public const string PORTABLE_ID_NEW_VERSION = PORTABLE_ID_DATABASE + "!#.0";

            // Metadata keyword
            public const string SAVE_ORIGINAL_DOCUMENT_ID = "OriginalDocumentID";
            public const string PROFILEMAPPING_ID = "id";

            // Checkout configuration
            public const string EXPLICIT_CHECKOUT = "ExplicitCheckout";

            // Default Save Location
            public const string DEFAULT_SAVE_LOCATION = "Recent Matters";

            // Miscellaneous
            public const int MAX_PATH = 260;
            /// <summary>
            /// Document ID layout with three placeholders separated by "!" and ".":
            /// string.Format(DOCUMENT_ID_FORMAT, "offline", 0, 0) gives "offline!0.0", the same
            /// text as PORTABLE_ID_NEW_DOCUMENT.
            /// </summary>
            public const string DOCUMENT_ID_FORMAT = "{0}!{1}.{2}";
            /// <summary>
            /// Macros carry a percent sign on both sides, so a replacement must include both;
            /// replacing the bare word "offline" would leave "%%" behind.
            /// </summary>
            public const string FORMAT_MACRO_OFFLINE = "%offline%";
            public const string FORMAT_MACRO_DESCRIPTION = "%description%";
            /// <summary>
            /// This text also starts Rest.OP_LOGOUT, "session/logout".
            /// </summary>
            public const string KEYWORD_SESSION = "session";
            public const string DOCUMENT_LOCKED = "DocumentLocked";
        }

        /// <summary>
        /// Constants used in this project
        /// </summary>
        public static class Extensibility
        {
            /// <summary>
            /// Relative folder that ends in a backslash, so appending a directory name below, as in
            /// WELDAVO_WORK + DIR_PLUGINS, yields a path ending in Work\plug_ins with no extra
            /// separator.
            /// </summary>
            public const string WELDAVO_WORK = @"weldaVo\Work\";
            public const string DIR_PLUGINS = @"plug_ins";
            public const string DIR_MEMORYSNAPSHOTS = @"memory_snapshots";
            public const string DIR_PROFILERSDK = @"profiler_sdk";

            public const string MANIFEST_FILE = "wplugins.manifest";

            /// <summary>
            /// Lower-case host application keys. They are not process names: the key here is
            /// "project", while WorkAgent gives the matching process name as "winproj".
            /// </summary>
            public const string HOSTAPP_WORD = "word";
            public const string HOSTAPP_EXCEL = "excel";
            public const string HOSTAPP_POWERPOINT = "powerpoint";
            public const string HOSTAPP_OUTLOOK = "outlook";
            public const string HOSTAPP_ACROBAT = "acrobat";
            public const string HOSTAPP_VISIO = "visio";
            public const string HOSTAPP_MSPROJECT = "project";
            public const string HOSTAPP_WCS = "wcs";

            /// <summary>
            /// Element and attribute names for the manifest XML. XML names are case-sensitive, so
            /// camel-cased names such as assemblyIdentity and publicKeyToken must keep their exact
            /// casing.
            /// </summary>
            public const string XML_TAG_ENTRYPOINTS = "entrypoints";
            public const string XML_TAG_ENTRYPOINT = "entrypoint";
            public const string XML_TAG_ASSEMBLY = "assemblyIdentity";
            public const string XML_TAG_PROVIDER = "provider";

            public const string XML_ATTRIBUTE_CLASS = "class";
            public const string XML_ATTRIBUTE_RESOURCE = "resource";
            public const string XML_ATTRIBUTE_NAME = "name";
            public const string XML_ATTRIBUTE_VERSION = "version";
            public const string XML_ATTRIBUTE_PUBLICKEYTOKEN = "publicKeyToken";
            public const string XML_ATTRIBUTE_LANGUAGE = "language";
        }

        /// <summary>
        /// A root folder name followed by the file names of individual help documents; the user
        /// guide is a PDF and the others are HTML pages.
        /// </summary>
        public static class Help
        {
            public const string ROOT_FOLDER = "help";
            public const string FILENAME_OFFICE = "Work_for_Office.html";
            public const string FILENAME_EMM = "Email_Management_for_Outlook.html";
            public const string FILENAME_USER_GUIDE = @"weldaVo_Work_Desktop_for_Windows_User_Guide.pdf";
            public const string FILENAME_OLELINKING = "Managing_file_links.html";
        }

        public static class Misc
        {
            /// <summary>
            /// Subfolder names that keep two browser data folders apart.
            /// </summary>
            public const string ADFS_CHROMIUM_SUBDIRECTORY = "ADFS";
            public const string EMM_CHROMIUM_SUBDIRECTORY = "EMM";
            /// <summary>
            /// Starts and ends with a backslash, so it joins by plain concatenation onto a base
            /// folder. Path.Combine treats a second argument that starts with a backslash as rooted
            /// and would drop the base.
            /// </summary>
            public const string LOCAL_EMMTEMP = @"\weldaVo\Work\EMM\tempfiles\";
            /// <summary>
            /// Ends in a backslash; DEFAULT_CHROMIUM_DIRECTORY2 is only its last segment, also with
            /// a trailing backslash.
            /// </summary>
            public const string DEFAULT_CHROMIUM_DIRECTORY = @"weldaVo\Work\Chromium\";
            public const string DEFAULT_CHROMIUM_DIRECTORY2 = @"Chromium\";
            public const string DOWNLOAD_DIRECTORY = @"weldaVo\Work\Download\";
            /// <summary>
            /// Unlike its neighbours it has no trailing backslash, so a separator is needed before
            /// the mark-file folder name is appended.
            /// </summary>
            public const string SXS_CLEANUP_TOOL_DIRECTORY = @"weldaVo\Work\weldaVoWorkDesktopforWindows";
            public const string SXS_CLEANUP_MARK_FILE_FOLDER_NAME = "mark files";
            /// <summary>
            /// Prefix for a SHA-256 hash string, colon included; removing it means taking off all
            /// seven characters.
            /// </summary>
            public const string SHA_256_HASH_PREFIX = "SHA256:";
        }

        /// <summary>
        /// Constants used by NGC
        /// </summary>
        public static class Ngc
        {
            public const string ENABLE_MICROSOFT365_FOR_THE_DESKTOP = "EnableMicrosoft365forthedesktop";
        }

        /// <summary>
        /// Analytics event names, command identifiers, source labels and setting values for the
        /// co-authoring integration.
        /// </summary>
        public static class NgcSegment
        {
            public const string EnableCoauthoringClicked = "Enable Co-authoring Clicked";
            public const string DisableCoauthoringClicked = "Disable Co-authoring Clicked";
            public const string NgcIntegrationConfig = "ngc_integrationConfig";
            public const string EventIdOpenClicked = "Open Clicked";
            /// <summary>
            /// The command identifiers share one dotted prefix, and ribbon and backstage forms of
            /// an action are separate IDs: for example, ribbon open is WorkSiteOpen and backstage
            /// browse is WorkSiteOpen2.
            /// </summary>
            public const string BackstageBrowseCommandId = "weldaVo.WorkSiteOpen2";
            public const string RibbonBrowseCommandId = "weldaVo.WorkSiteOpen";
            public const string BackstageOpenDocumentId = "weldaVo.OpenFileFrom";
            public const string BackstageSaveCommandId = "weldaVo.BSWorkSiteSave";
            public const string RibbonSaveAsNewVersionCommandId = "weldaVo.WorkSiteSaveAsVersion";
            public const string BkstageSaveAsNewVersionCommandId = "weldaVo.BSWorkSiteSaveAsVersion";
            public const string BackstageWorkSiteOpenCommandId = "weldaVo.BSWorkSiteOpen";
            public const string RibbonSaveAsPdfCommandId = "weldaVo.WorkSiteSaveAsFixedFormatDoc";
            public const string SendLinkCommandId = "weldaVo.SendReadonlyWorkSiteLink";
            public const string CopyEditLinkCommandId = "weldaVo.CopyEditLinkNGC";
            public const string CopyLinkCommandId = "weldaVo.CopyReadonlyLinkNGC";
            public const string SendEditLinkCommandId = "weldaVo.SendEditWorkSiteLink";
            public const string RibbonSaveCommandId = "weldaVo.WorkSiteSave";
            public const string TimelineCommandId = "weldaVo.DocActivities2";
            public const string PropertiesCommandId = "weldaVo.EditProfile2";
            public const string VersionsCommandId = "weldaVo.Versions2";
            public const string InsertFooterCommandId = "weldaVo.WorkSiteInsertFooter2";

            /// <summary>
            /// Labels for where an action started; Source, below them, holds the property name
            /// itself.
            /// </summary>
            public const string SourceBackStageButton = "backstage button";
            public const string SourceRibbonButton = "ribbon button";
            public const string BackstageSavetoWeldavo = "backstage - save to weldaVo";
            public const string BackstageOpenFromWeldavo = "backstage - open from weldaVo";
            public const string Source = "source";
            public const string NgcErrorType = "ngc_ErrorType";

            /// <summary>
            /// Event names written as spaced, capitalised phrases, unlike the camel-case and
            /// snake-case property names in this class.
            /// </summary>
            public const string EventIdSaveAsClicked = "Save As Clicked";
            public const string EventIdSaveAsNewVersionClicked = "Save As New Version Clicked";
            public const string EventIdSafeAsPdfClicked = "Save As PDF Clicked";
            public const string CopyLinkClicked = "Copy Link Clicked";
            public const string CopyEditLinkClicked = "Copy Edit Link Clicked";
            public const string SendLinkClicked = "Send Link Clicked";
            public const string SendEditLinkClicked = "Send Edit Link Clicked";

            public const string TimelineClicked = "Timeline Clicked";
            public const string PropertiesClicked = "Properties Clicked";
            public const string NgcErrorDialogShown = "NGC Error Dialog Shown";
            public const string VersionsClicked = "Versions Clicked";
            public const string InsertFooterClicked = "Footer Clicked";

            public const string NgcDefault = "ngc default";
            public const string ExclusiveCheckOutDefault = "exclusive checkout default";
            public const string NgcDisabled = "disabled";
        }

        /// <summary>
        /// Constant definitions for Microsoft Office
        /// </summary>
        public static class Office
        {
            public const string DOC_PROPERTY_FOOTER = "weldaVoFooter";

            public const string CUSTOMIZABLE_ADDIN_CONFIG_FILE = "iwOfficeAddinsConfig.xml";

            /// <summary>
            /// COM ProgIDs in Program.Application form, one for each host application; a ProgID
            /// with a typo does not resolve to any COM class.
            /// </summary>
            public const string APPID_WORD          = "Word.Application";
            public const string APPID_EXCEL         = "Excel.Application";
            public const string APPID_POWERPOINT    = "PowerPoint.Application";
            public const string APPID_OUTLOOK       = "Outlook.Application";
            public const string APPID_VISIO         = "Visio.Application";
            public const string APPID_MSPROJECT     = "MSProject.Application";

            // Word CompareDocuments arguments
            public const string WORD_COMPAREOPTION_DESTINATION = "Destination";
            public const string WORD_COMPAREOPTION_GRANULARITYLEVEL = "GranularityLevel";
            public const string WORD_COMPAREOPTION_COMPAREFORMATTING = "CompareFormatting";
            public const string WORD_COMPAREOPTION_COMPARECASECHANGES = "CompareCaseChanges";
            public const string WORD_COMPAREOPTION_COMPAREWHITESPACE = "CompareWhiteSpace";
            public const string WORD_COMPAREOPTION_COMPARETABLES = "CompareTables";
            public const string WORD_COMPAREOPTION_COMPAREHEADERS = "CompareHeaders";
            public const string WORD_COMPAREOPTION_COMPAREFOOTNOTES = "CompareFootnotes";
            public const string WORD_COMPAREOPTION_COMPARETEXTBOXES = "CompareTextboxes";
            public const string WORD_COMPAREOPTION_COMPAREFIELDS = "CompareFields";
            public const string WORD_COMPAREOPTION_COMPARECOMMENTS = "CompareComments";
            public const string WORD_COMPAREOPTION_COMPAREMOVES = "CompareMoves";
            public const string WORD_COMPAREOPTION_REVISEDAUTHOR = "RevisedAuthor";
            public const string WORD_COMPAREOPTION_IGNOREALLCOMPARISONWARNINGS = "IgnoreAllComparisonWarnings";
        }

        /// <summary>
        /// Constant definitions for Registry Keys and Value names
        /// </summary>
        public static class RegKey
        {
            /// <summary>
            /// Client root key, ending in a backslash so SUBKEY_ values can follow directly.
            /// KEY_CLIENT + SUBKEY_AGENT gives the client key followed by Agent\, the same key that
            /// KEY_WORK_AGENT names without the final backslash, since registry names ignore case.
            /// </summary>
            public const string KEY_CLIENT = @"Software\weldaVo\Work\10.0\Client\";
            /// <summary>
            /// KEY_ADFS has no trailing backslash, and KEY_REGISTERED_SERVERS spells out the full
            /// path beneath it rather than building on it.
            /// </summary>
            public const string KEY_ADFS = @"Software\weldaVo\Work\10.0\ADFS";
            public const string KEY_REGISTERED_SERVERS = @"Software\weldaVo\Work\10.0\ADFS\RegisteredServers";
            /// <summary>
            /// Key paths owned by other applications. Like every path in this class they carry no
            /// hive prefix, so the hive depends on which RegistryKey the path is opened from.
            /// </summary>
            public const string KEY_SERVICES_CATALOG = @"Software\Microsoft\Office\16.0\Common\ServicesManagerCache\ServicesCatalog";
            public const string KEY_CLASSIC_CLIENT = @"Software\interwoven\worksite\8.0\";
            public const string KEY_MICROSOFT_OFFICE = @"Software\Microsoft\Office\";
            public const string KEY_DRIVE = @"Software\weldaVo\Drive";
            /// <summary>
            /// Ends in a backslash, so an account subkey name can be appended directly.
            /// </summary>
            public const string KEY_ONEDRIVE_ = @"Software\Microsoft\OneDrive\Accounts\";
            public const string KEY_ADOBE_DC_INSTALLER = @"Software\Adobe\Adobe Acrobat\DC\Installer";
            public const string KEY_WORK_AGENT = @"SOFTWARE\weldaVo\Work\10.0\Client\Agent";
            public const string KEY_WORK_COMMON = @"SOFTWARE\weldaVo\Work\10.0\Common";
            /// <summary>
            /// Same path as Analytics.AUTOUPDATEREGISTRYKEYNAME apart from case;
            /// KEY_AUTOUPDATE_WORKAGENT is a different key.
            /// </summary>
            public const string KEY_AUTOUPDATE = @"Software\weldaVo\AgentServices\AutoUpdate";
            public const string KEY_AUTOUPDATE_WORKAGENT = @"Software\weldaVo\WorkAgent\AutoUpdate";

            // Value Names: used to store status and report to analytics
            public const string VALUE_AGENT_NOTIFICATIONS_DISP_OPTION = @"Agent Notifications Display Option";
            public const string VALUE_VALIDATE_CHECKOUT_LOC = @"ValidateCheckoutLocation";
            public const string VALUE_OAUTH2_SERVERLIST = @"OAuth2ServerList";
            public const string VALUE_REST_URL = @"RestUrl";
            public const string VALUE_ENABLED = @"Enabled";
            public const string VALUE_PROFILING_INTERVAL = @"ProfilingInterval";
            public const string VALUE_LAST_UPDATE_TIME = @"LastUpdateTime";
            public const string VALUE_BROWSER_PRELOADING = @"BrowserPreloading";
            /// <summary>
            /// Suffixes rather than full value names: "Profiling" + VALUE_INTERVAL_SUFFIX spells
            /// the same text as VALUE_PROFILING_INTERVAL.
            /// </summary>
            public const string VALUE_INTERVAL_SUFFIX = @"Interval";
            public const string VALUE_THRESHOLD_SUFFIX = @"Threshold";
            /// <summary>
            /// Lower snake-case value names, unlike the PascalCase names around them; the spelling
            /// must match exactly what is stored.
            /// </summary>
            public const string VALUE_LOCAL_REST_URL = @"local_rest_url";
            public const string VALUE_LOCAL_REST_API_TOKEN = @"local_rest_api_token";
            public const string VALUE_NATIVE_ROOT_PATH = @"native_root_path";
            public const string VALUE_MAXTRIES_MAINWINHANDLE = @"MaxTriesForMainWindowHandle";
            public const string VALUE_SYS_DOC_FOLDER = @"imRecentPath";
            public const string VALUE_SKIP_VALIDATE_OPENED_FILE = @"imSkipValidatingOpenedFileinSeconds";
            public const string VALUE_CHROMIUM_BROWSER_IN_OFFICE = @"ChromiumBrowserInOffice";
            public const string VALUE_ALLOW_OAUTH2 = @"AllowOAuth2";
            public const string VALUE_BACKGROUND_BROWSER_DISPOSER = @"BackgroundBrowserDisposer";
            public const string VALUE_BROWSER_DISPOSE_THRESHOLD = @"BrowserDisposeThreshold";
            public const string VALUE_NEW_SERVER_REACHABLE = @"NewServerReachable";
            public const string VALUE_REMOTE_DEBUGGING_CHROMIUM_BROWSER = @"RemoteDebuggingChromiumBrowser";
            public const string VALUE_COMMON_PLUGINS_PATH  = @"CommonPluginsPath";
            public const string VALUE_SHELL_LAUNCH_IWL  = @"ShellLaunchIWL";
            public const string VALUE_DOCUMENT_AGENT_DATA_CACHING = @"DocumentAgentDataCaching";
            public const string VALUE_USE_PROFILE_FROM_WEB = @"UseProfileFromWeb";
            public const string VALUE_ALLOW_SEGMENT_ANALYTICS = @"AllowSegmentAnalytics";

            public const string VALUE_ENABLE_AGENT_SELF_DIAG = @"EnableAgentSelfDiag";

            public const string VALUE_SECURITY_PROTOCOLS = @"SecurityProtocols";
            public const string VALUE_ALLOW_CAP = @"AllowConditionalAccessPolicy";

             public const string VALUE_INSERT_DOCUMENT = @"InsertDocCmd";
            public const string VALUE_SUPPRESS_CERTIFICATE_PROMPT = @"SuppressCertificatePrompt";
            public const string VALUE_ASK_BEFORE_CONVERT_CLASSIC_LINKS = @"AskBeforeConvertClassLinks";
            public const string VALUE_ONEDRIVE_SERVERURI = @"ServiceEndpointUri";
            public const string VALUE_ONEDRIVE_USER_FOLDER = @"UserFolder";
            public const string VALUE_WEB_APP_VERSION = @"WebAppVersion";
            public const string VALUE_DRIVE_PROC_NAME  = @"drive_process_name";
            public const string VALUE_DRIVE_PROC_ID    = @"drive_process_pid";
            public const string VALUE_WORK_OFFLINE = @"WorkOffline";
            public const string VALUE_ADOBE_SCA_PACKAGE_LEVEL = @"SCAPackageLevel";
            public const string VALUE_CLOUD_ROLEINSTANCE = @"CloudRoleInstance";
            public const string VALUE_RESET_WEBVIEW2_CACHE_FOLDER_ON_STARTUP = @"ResetWebView2CacheFolderOnStartup";
            public const string VALUE_DEFAULT_NETWORK_CREDENTIALS = @"UseDefaultCredentialsForAuthenticatedProxy";
            public const string VALUE_LAST_INSTALL_TIME = @"LastInstallTime";
            public const string VALUE_WHAT_IS_NEW = @"WhatIsNew";
            public const string VALUE_OAUTH2_IN_BROWSER = @"OAuth2InBrowser";
            public const string VALUE_WEBVIEW2_EXECUTABLE_FOLDER = @"WebView2ExecutableFolder";
            public const string VALUE_BEAMER_WHAT_IS_NEW = @"BeamerWhatIsNew";
            public const string VALUE_BEAMER_WHAT_IS_NEW_CACHED_TIME = @"BeamerWhatIsNewCachedTime";
            public const string VALUE_CACHED_UPDATE_DUE_DATE = @"CachedUpdateDueDate";
            public const string VALUE_LOGIN_SERVER_VERSION = @"ServerVersion";
            public const string VALUE_LOGIN_SERVER_ISCLOUDWELDAVO = @"IsCloudweldaVo";
            public const string VALUE_LOGLEVEL = @"LogLevel";
            public const string VALUE_DNS_FLUSH_AND_MANY_RETRIES = @"DNSFlushAndManyRetries";
            public const string VALUE_ADOBE_PROTECTED_VIEW = @"iProtectedView";
            public const string VALUE_HIGH_MEMORY_HTTP_UPLOAD = @"HighMemoryHttpUpload";
            public const string VALUE_LAST_CLOUD_PRINT_EMM_CACHED_TIME = @"LastCloudPrintEMMCachedTime";
            public const string VALUE_LAST_CLOUD_EMM_CONFIG_LOCAL_FILE_CACHED_TIME = @"LastCloudEMMConfigLocalFileCachedTime";
            public const string VALUE_LAST_CLOUD_EMM_CONFIG_ROAMING_FILE_CACHED_TIME = @"LastCloudEMMConfigRoamingFileCachedTime";
            public const string VALUE_LAST_CLOUD_PRINT_WORK_CACHED_TIME = @"LastCloudPrintWorkCachedTime";
            public const string VALUE_LAST_CLOUD_WORK_CONFIG_LOCAL_FILE_CACHED_TIME = @"LastCloudWorkConfigLocalFileCachedTime";
            public const string VALUE_LAST_CLOUD_WORK_CONFIG_ROAMING_FILE_CACHED_TIME = @"LastCloudWorkConfigRoamingFileCachedTime";
            public const string VALUE_WD_ERROR_CODE = @"WorkDesktopErrorCode";
            public const string VALUE_PREFERRED_LOGINTYPE = @"PreferredLoginType";
            public const string VALUE_AUTO_DOWNLOAD_UPDATE = @"Auto Download Update";

            /// <summary>
            /// Subkey names end in a backslash so they can be chained after KEY_CLIENT.
            /// SUBKEY_PORTABLE and SUBKEY_OPTIONS_SERVERS already begin with Common\, so they go
            /// straight after the client key, not after SUBKEY_COMMON.
            /// </summary>
            public const string SUBKEY_AGENT = @"Agent\";
            public const string SUBKEY_LOGIN = @"Login\";
            public const string SUBKEY_LIB_BUILDER = @"LibBuilder\";
            public const string SUBKEY_PORTABLE = @"Common\General\Portable\";
            public const string SUBKEY_OPTIONS_SERVERS = @"Common\Options\Servers\";
            public const string SUBKEY_PROFILER = @"Profiler\";
            public const string SUBKEY_OFFICE = @"Office\";
            public const string SUBKEY_LOGGER = @"Logger\";
            public const string SUBKEY_COMMON = @"Common\";
            public const string SUBKEY_INSTALLER = @"Installer\";
            /// <summary>
            /// The three last-location names hold the same text, so open and save locations read
            /// and write one shared subkey.
            /// </summary>
            public const string SUBKEY_LAST_LOCATION = @"LastLocation\";
            public const string SUBKEY_LAST_OPEN_LOCATION = @"LastLocation\";
            public const string SUBKEY_LAST_SAVE_LOCATION = @"LastLocation\";

            /// <summary>
            /// Value names for a WOPI service identifier and its address.
            /// </summary>
            public const string WOPI_SERVICE_ID = @"WopiServiceId";
            public const string WOPI_SERVICE_URL = @"WopiServiceUrl";

            public const string DEFAULT_RIBBON_TAB = @"DefaultRibbonTab";
        }

        /// <summary>
        /// Constants used in Rest project
        /// </summary>
        public static class Rest
        {
            // Http request header fields
            public const string X_AUTH_TOKEN = "X-Auth-Token";
            public const string X_ImUser_Desktop_Identify = "imUserDesktopIdentity";
            /// <summary>
            /// Multipart boundary text, which CONTENT_TYPE_MULTIPART_FORMDATA embeds at compile
            /// time. Under the multipart format, a request body must start each part with two
            /// hyphens followed by this same text, and must end with the boundary followed by two
            /// more hyphens.
            /// </summary>
            public const string BOUNDARY = "----------e782bfb09c444ec0af47af8ceac32fb1";
            public const string CONTENT_TYPE_APP_JSON = "application/json" + "; charset=utf8";
            public const string CONTENT_TYPE_MULTIPART_FORMDATA = "multipart/form-data" + "; boundary=" + BOUNDARY;
            public const string CONTENT_TYPE_FORM = "application/x-www-form-urlencoded";
            /// <summary>
            /// The value carries the text "Accept=" before the media ranges, so it is a name=value
            /// pair rather than a bare header value.
            /// </summary>
            public const string CONTENT_ACCEPT_FORM = @"Accept=text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            /// <summary>
            /// Name of the response header that carries cookies, and the attribute text for a
            /// cookie scoped to the root path.
            /// </summary>
            public const string KEY_SET_COOKIE = "Set-Cookie";
            public const string KEY_PATH_EQ = "Path=/";

            // Http methods
            public const string METHOD_DELETE = "DELETE";
            /// <summary>
            /// HTTP verbs kept as strings for APIs that take the method as text, as in new
            /// HttpMethod(METHOD_PATCH).
            /// </summary>
            public const string METHOD_PATCH = "PATCH";

            // Operation path segmants
            public const string OP_LOGOUT = "session/logout";

            /// <summary>
            /// OP_LOGOUT above is a relative path with no leading slash. With new Uri(baseUri,
            /// OP_LOGOUT), a base ending in /api/ gives /api/session/logout, while a base ending in
            /// /api drops that last segment and gives /session/logout. The names that follow are
            /// snake-case query parameter names.
            /// </summary>
            public const string QUERY_DOC_NUMBER = "document_number";
            public const string QUERY_CHECKED_OUT = "checked_out";
            public const string QUERY_IN_USE_BY = "in_use_by";
            public const string QUERY_TYPE = "type";
            public const string QUERY_ALL = "all";
            public const string QUERY_QUERY = "query";
            public const string QUERY_FULL_NAME = "full_name";
            public const string QUERY_ALIAS = "alias";
            public const string QUERY_EMAIL = "email";
            public const string QUERY_LIBRARIES = "libraries";
            public const string QUERY_LIMIT = "limit";
            /// <summary>
            /// These limits are strings, so they can be used directly as query values, as in
            /// limit=500 or limit=150; use int.Parse where a number is needed.
            /// </summary>
            public const string QUERY_SEARCH_LIMIT = "500";
            public const string QUERY_DROPDOWN_LIMIT = "150";
            public const string QUERY_OFFSET = "offset";
            public const string QUERY_TOTAL = "total";
            public const string QUERY_MATCH_TYPE = "query_match_type";
            public const string QUERY_PARENT_ALIAS = "parent_alias";

            public const string FACETS = "facets";

            // Some header
            public const string HEADER_OPID = "OP-ID";
            public const string TIMEZONE_OFFSET = "timezone_offset";

            /// <summary>
            /// Numeric limit kept as an int, unlike the string query limits, so it can be compared
            /// directly with a string's Length.
            /// </summary>
            public const int MAX_COMMENT_LENGTH = 4000;

            // The default timezone_offset value
            public const int DEFAULT_TIMEZONE_OFFSET = 300;

            // Results Keyword for Rest API response
            public const string RESULTS = @"results";

            // Activity Keyword for Rest API response
            public const string ACTIVITY = @"activity";
        }

        /// <summary>
        /// camelCase property names for window and client analytics.
        /// </summary>
        public static class WindowsSegment
        {
            public const string LocaleProperty = "locale";
            public const string WindowHeightProperty = "windowHeight";
            public const string WindowWidthProperty = "windowWidth";
            public const string BrowserUsedProperty = "browser";
            public const string ClientComponentProperty = "clientComponent";
        }

        /// <summary>
        /// Constants used in WorkAgent
        /// </summary>
        public static class WorkAgent
        {
            // weldaVo Work process names
            public const string APPNAME_IWSINGLETON = @"iwsingleton";
            /// <summary>
            /// Process names without the .exe extension, which is the form Process.ProcessName
            /// reports.
            /// </summary>
            public const string APPNAME_AGENT = @"iwagent";
            public const string APPNAME_BACKGROUND_AGENT = @"iwagentbackground";
            public const string APPNAME_SESSIONCACHE = @"iwsessioncache";
            public const string APPNAME_BACKGROUND_IWL = @"iwlbackground";

            // Non-weldaVo process names
            public const string APPNAME_VISIO = @"visio";
            /// <summary>
            /// Some programs appear under more than one name, such as "powerpoint" and "powerpnt",
            /// so a check for one program may need to test several names.
            /// </summary>
            public const string APPNAME_PROJECT = @"winproj";
            public const string APPNAME_ACROBAT = @"acrobat";
            public const string APPNAME_OUTLOOK = @"outlook";
            public const string APPNAME_PRESENTATION = @"powerpoint";
            public const string APPNAME_WORD = @"winword";
            public const string APPNAME_EXCEL = @"excel";
            public const string APPNAME_ACROBATPRO = @"acropro";
            public const string APPNAME_ACROBAT_READER = @"AcroRd32";
            public const string APPNAME_PPT = @"powerpnt";
            public const string APPNAME_SIHOST = @"sihost";

            // Interwoven Background Service pipe names
            public const string PIPENAME_NONINTEGRATED = @"weldaVo Work non-integrated service pipe";
            /// <summary>
            /// Pipe names; a pipe server and its clients connect only when both use the same name,
            /// so both ends must share these constants.
            /// </summary>
            public const string PIPENAME_STATUSREPORT = @"weldaVo Work status report service pipe";
            public const string PIPENAME_AUTOUPDATE = @"weldaVo Work autoupdate service pipe";
            public const string PIPENAME_DOWNLOAD = @"weldaVo Work download service pipe";
            public const string PIPENAME_UPDATEMANAGER = @"weldaVo Work Update Manager service pipe";
            public const string PIPENAME_OFFLINE = @"weldaVo Work offline service pipe";
            public const string PIPENAME_SYNCCHECKIN = @"weldaVo Work sync checkin service pipe";
            public const string PIPENAME_SESSIONCACHE = @"weldaVo Work session cache service pipe";
            public const string PIPENAME_SIMPLETASK = @"weldaVo Work simple task service pipe";
            public const string PIPENAME_IWLBACKGROUND = @"weldaVo Work background service pipe";

            // Windows Service Names
            public const string SERVICENAME_AGENTWEBSERVICE = @"iwAgentWebService";

            // Cleanup options
            public const int DEFAULT_AGE_THRESHOLD = 7;
            /// <summary>
            /// Cleanup bounds. Each default lies inside its range: 7 is within MIN_AGE..MAX_AGE (1
            /// to 30) and 50 is within MIN_COUNT..MAX_COUNT (1 to 100). Keep that true when
            /// changing a default or a bound.
            /// </summary>
            public const int DEFAULT_COUNT_THRESHOLD = 50;
            public const int MIN_COUNT = 1;
            public const int MAX_COUNT = 100;
            public const int MIN_AGE = 1;
            public const int MAX_AGE = 30;
        }
    }
}
