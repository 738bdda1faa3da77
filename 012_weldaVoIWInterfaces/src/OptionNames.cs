using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// An option value can be one of the following five different types of values: Boolean, Number, String, List<String>, Dictionary<String, Object>. 
    /// Only option values with one of five supported type can be persisted into binary chunk in user profile database. 
    /// weldaVo.Work agent supports dynamic evaluation of these option values from 3rd party clients. 
    /// Those dynamic values are not subject to be persisted if not called from an authenticated client. 
    /// These option values are derived from implicit calls:
    ///     g_Api_BrowserConfig
    ///     g_FooterFormat
    ///     g_strSysServerSideFiling
    ///     g_strSysSecureLinkServer
    ///     g_strPreferredFirmID
    ///     g_strSysFlesibleFolderInUse
    ///     g_strSysEmailDomain
    ///     g_strSysDefaultEmailFolder
    ///     g_strSysArchiveFolders
    ///     g_strSysEnableAnalytics
    ///     
    /// The action taken by them are:
    /// 1. Customer logged into client apps.
    /// 2. Once weldaVo.Work.Agent received a request, if there were option values with different values, those option values derived from above implicit calls will be updated in memory and persisted in user profile database.
    /// 3. Once persisted in user profile databased until:
    ///     a. Customer logged out from client apps
    ///     b. Hostname of browser-based client changed
    /// </summary>
    [
        ComVisibleAttribute(true)
    ] 
        
    public static class OptionNames
    {
        /// <summary>
        /// Options: [Boolean]
        /// Type of option ID: App Name
        /// Description: This section enables global level infomation for the application
        /// </summary>
        public const string g_strCommon = "common";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing default file name format
        /// </summary>
        public const string g_strDefaultFileFormat = "iwDefaultFileFormat";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing no number file name format
        /// </summary>
        public const string g_strNoNumberFileFormat = "iwNoNumberFileFormat";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing file caption format
        /// </summary>
        public const string g_strFileCaptionFormat = "iwFileCaptionFormat";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: This constant value is obsolete. It will be removed in 4.4 release. 
        ///              Constant value accessing file name and file size format
        /// </summary>
        [Obsolete("The g_strFileNameSizeFormat constant is obsolete and will be removed in future versions. Please use an alternative approach.")]
        public const string g_strFileNameSizeFormat = "iwFileNameSizeFormat";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing file name and size formant for file compare option
        /// </summary>
        public const string g_strFileCompareFormat = "iwFileCompareFormat";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing message format
        /// </summary>
        public const string g_strMsgFormat = "iwMessageFormat";
       
        /// <summary>
        /// Every member here is a const string, so its text is copied at compile time into each
        /// assembly that uses it. A changed value reaches another assembly only after that assembly
        /// is rebuilt. The text is also the key the setting is stored under, so settings saved
        /// under the old text are no longer matched after a change.
        /// </summary>
        public const string g_strOfflineNewDocFormat = "iwOfflineNewDocumentFormat";
        public const string g_strOfflineNewVerFormat = "iwOfflineNewVersionFormat";

        /// <summary>
        /// Constant names and stored text do not always agree:
        /// g_strBackstageFileShortcutDescription holds "iwFileShortcutDescriptionFormat". Search by
        /// the text, not the name, when tracing a setting.
        /// </summary>
        public const string g_strBackstageFileShortcutFormat = "iwFileShortcutFormat";
        public const string g_strBackstageFileShortcutDescription = "iwFileShortcutDescriptionFormat";

        /// <summary>
        /// Section1 and Section2 are two separate keys. Their text writes "BackStage" with a
        /// capital S, while the constant names use "Backstage".
        /// </summary>
        public const string g_strBackstageFileFormatSection1 = "iwBackStageFileDescription";
        public const string g_strBackstageFileFormatSection2 = "iwBackStageFileDetailFormat";
        public const string g_strAttachmentFileNameFormat = "iwAttachmentFileNameFormat";
        
        /// <summary>
        ///  Options: [String]
        ///  Type of Option ID: Option Key
        ///  Description: Constant value accessing firm ID options value
        /// </summary>
        public const string g_strFirmID = "iwFirmID";

        /// <summary>
        /// The "4" is part of the stored key text and has to stay as written.
        /// </summary>
        public const string g_strUseFileName4NewVersion = "iwUseFileName4NewVersion";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID: Option Key
        /// Descriptions: Constant value accessing recent file age threshold, default 7 days
        /// </summary>
        public const string g_strPurgeRecentAgeThreshold = "iwPurgeRecentAgeThreshold";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing temporary file age threshold, default 14 days
        /// </summary>
        public const string g_strPurgeTempAgeThreshold = "iwPurgeTempAgeThreshold";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing checkout file ensuring top level directory is User ID
        /// </summary>
        public const string g_strValidateCheckoutLocation = "ValidateCheckoutLocation";

        public const string g_strReEnabledAddinOption = "iwReEnabledAddinOption";
        public const string g_strCheckoutOverdueAgeThreshold = "iwCheckoutOverdueAgeThreshold";

        /// <summary>
        /// These keys hold a time of day, a snooze duration, a maximum snooze count and an on/off
        /// switch. The text carries no unit, so the unit is set by the code that reads each key.
        /// </summary>
        public const string g_strDocCloseReminderTimeOfDay = "iwDocCloseReminderTimeOfDay";
        public const string g_strDocCloseReminderSnoozeDuration = "iwDocCloseReminderSnoozeDuration";
        public const string g_strDocCloseReminderMaxSnoozeNum = "iwDocCloseReminderMaxSnoozeNum";
        public const string g_strUseDocCloseReminder = "iwUseDocCloseReminder";
        public const string g_strUseCheckoutOverdueReminder = "iwUseCheckoutOverdueReminder";
        public const string g_strDeleteLocalFilePostImport = "iwDeleteLocalFilePostImport";
        /// <summary>
        /// The constant name reads KeepOnlyLatestLocal, but the stored text is
        /// "iwOnlyKeepLatestVersionatLocal". Search saved settings by that text.
        /// </summary>
        public const string g_strKeepOnlyLatestLocal = "iwOnlyKeepLatestVersionatLocal";

        public const string g_strCopyCommentsFromPreviousVersion = "iwCopyCommentsFromPreviousVersion";
        /// <summary>
        /// Import and directory constants begin
        /// </summary>
        public const string g_strDefaultDocClass = "weldaVo.Import.DocClass";      
        /// <summary>
        /// The import defaults use dotted "weldaVo.Import." keys instead of the "iw" prefix used
        /// above. The four differ only in their last segment.
        /// </summary>
        public const string g_strDefaultDocSubClass = "weldaVo.Import.DocSubClass";     
        public const string g_strDefaultEmailClass = "weldaVo.Import.EmailClass";    
        public const string g_strDefaultEmailSubClass = "weldaVo.Import.EmailSubClass";  

        /// <summary>
        /// The recent-files key is dotted, "weldaVo.Work.Recent", while the three path keys below
        /// use the "iw" prefix.
        /// </summary>
        public const string g_strDirRecentFiles = "weldaVo.Work.Recent";
        public const string g_strDirPreviewPath = "iwPreviewPath";
        public const string g_strDirTemplatesPath = "iwTemplatesPath";
        public const string g_strDirViewPath = "iwViewPath";
        
        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID Key
        /// Description: Constant value accessing preserve the old version of the backup file
        /// </summary>
        public const string g_PRESERVE_OLD_VERSION = "PreserveOldVersion";

        public const string g_strFileSave = "FileSave";

        public const string g_strAllowIWLCallsFromSpecifiedBrowsers = "iwAllowIWLCallsFromSpecifiedBrowsers";

        public const string g_strAdditionalHelpLanguages = "iwAdditionalHelpLanguages";

        /// <summary>
        /// The constant name says GoDrive, but the stored text is
        /// "iwUseweldaVoDriveForOfflineStorage".
        /// </summary>
        public const string g_strUseGoDriveForStorage = "iwUseweldaVoDriveForOfflineStorage";

        public const string g_strFilePickerLocale = "iwFilePickerLocale";


        /// <summary>
        /// The second key is the first plus ".ForPdf", so a prefix or StartsWith match on the first
        /// also matches the second. Compare whole keys. The Acrobat key has a different stem.
        /// </summary>
        public const string g_SelectAllFilterByDefault = "iwSaveAttachmentAsNewVersion.SelectAllFilterByDefault";
        public const string g_SelectAllFilterByDefaultForPDF = "iwSaveAttachmentAsNewVersion.SelectAllFilterByDefault.ForPdf";
        public const string g_SelectAllFilterByDefaultInAcrobat = "iwSaveAsNewVersionInAcrobat.SelectAllFilterByDefault";
        public const string g_strSaveAsPDFDefaultDisposition = "SaveAsPDFDefaultDisposition";

        // Footer settings for office editors.
        public const string g_strFooterFontName = "FontName";
        /// <summary>
        /// These three keys have no prefix, so only the section they are read under tells them
        /// apart from any same-named key.
        /// </summary>
        public const string g_strFooterFontSize = "FontSize";
        public const string g_strFooterAlignment = "Alignment";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID Key
        /// Description: Constant value accessing the acceptable host names
        /// </summary>
        public const string g_strTestServerDomains = "iwTestServerDomains";

        public const string g_strAutologinOnAgentStartup = "iwAutologinOnAgentStartup";
        /// <summary>
        /// The text says the delay is in seconds. It is named alongside the autologin switch above.
        /// </summary>
        public const string g_strAutologinOnAgentStartupDelayInSeconds = "iwAutologinOnAgentStartupDelayInSeconds";

        // Open As rules.
        public const string g_strOpenAsReadOnlyTypes = "OpenAsReadOnlyTypes";
        public const string g_strOpenAsEditByTypes = "OpenAsEditByTypes";
        public const string g_strOpenMsgProtectedView = "OpenMsgProtectedView";

        // Smart Attachment switch. default on.
        public const string g_strEnableSmartAttachment = "EnableSmartAttachment";

        // Collect RCA of AddIn data for analysis. default off.
        public const string g_strCollectAddInConfiguration = "CollectAddInConfiguration";

        // For languages not supported by .Net 6, for example "Hindi (India)" (hi-IN), and "Portuguese (Brazil)" (pt-BR).
        public const string g_strIwLocale = "iwLocale";

        // OL add-in processing link inside email, by downloading from weldaVo Work Server (Exchange Online or on-Premise).
        public const string g_strOpenMessageFromOnline = "OpenMessageFromOnline";

        // Control to show a pop-up when process detected file was merged into another dynamically, by MDoc Sender Component.
        public const string g_strDetectMergedProcessesOnOpen = "DetectMergedProcessesOnOpen";

        /// <summary>
        /// These server keys use the dotted "im." form. The first six each have a legacy spelling
        /// further down, kept for backward compatibility. archiveFolders and enableAnalytics have
        /// none, and neither does the "Email Class" key.
        /// </summary>
        public const string g_strSysServerSideFiling = "im.feature.serverSideFiling";
        /// <summary>
        /// The constant name says HPFlow, but the text is "im.share.baseUrl".
        /// </summary>
        public const string g_strHPFlowBaseUrl = "im.share.baseUrl";
        public const string g_strSysLinksiteServer = "im.feature.share";
        public const string g_strSysFlexibleFolderInUse = "im.feature.flexibleFolders";
        public const string g_strSysEmailDomain = "im.email.domain";
        public const string g_strSysDefaultEmailFolder = "im.email.filingFolder.defaultName";
        /// <summary>
        /// This key is g_strSysServerSideFiling plus ".archiveFolders", so a prefix match on the
        /// shorter key picks up both.
        /// </summary>
        public const string g_strSysArchiveFolders = "im.feature.serverSideFiling.archiveFolders";
        public const string g_strSysEnableAnalytics = "im.diagnostics.enableAnalytics";
        public const string g_strSysDefaultEmailClass = "Email Class";

        /// <summary>
        /// [Dispeicated]: maintian backward compatibility
        /// </summary>
        public const string g_strSysServerSideFiling_Legacy = "ServerSideFiling";
        /// <summary>
        /// Legacy pairs: ServerSideFiling with im.feature.serverSideFiling, HpFlow BaseUrl with
        /// im.share.baseUrl, Linksite Server Available with im.feature.share, Flexible Folders In
        /// Use with im.feature.flexibleFolders, Email Domain with im.email.domain, and Default
        /// Email Folder with im.email.filingFolder.defaultName. Most of these contain spaces, so
        /// they cannot be split or tokenised on whitespace.
        /// </summary>
        public const string g_strHPFlowBaseUrl_Legacy = "HpFlow BaseUrl";
        public const string g_strSysLinksiteServer_Legacy = "Linksite Server Available";
        /// <summary>
        /// The legacy constant is spelled g_strSysFlesibleFolderInUse_Legacy. Its current
        /// counterpart is g_strSysFlexibleFolderInUse.
        /// </summary>
        public const string g_strSysFlesibleFolderInUse_Legacy = "Flexible Folders In Use";
        public const string g_strSysEmailDomain_Legacy = "Email Domain";
        public const string g_strSysDefaultEmailFolder_Legacy = "Default Email Folder";

        public const string g_strShowWaitCursor = "ShowimWaitCursor";
        public const string g_str_Prefer_Connect_Near_DB = "imPreferConnectNearDB";
        
        public const string g_strDefaultOpen = "DefaultOpen";
        
        /// <summary>
        /// Open Document ProgID
        /// </summary>
        public const string g_strWdOpen = "wordOpen";  
        public const string g_strVisioOpen = "visioOpen";
        /// <summary>
        /// "pptOpen" and "powerpointOpen" are two separate keys, and a setting stored under one is
        /// not found under the other.
        /// </summary>
        public const string g_strPptOpen = "pptOpen";
        public const string g_strPowerPointOpen = "powerpointOpen";
        public const string g_strXlOpen = "excelOpen";
        public const string g_strPjOpen = "pjOpen";
        public const string g_strIwOpenDefault = "iwOpenDefault";
        public const string g_strIwOpenReadOnly = "iwOpenReadOnly";
        public const string g_strIwOpenasCopy = "iwOpenasCopy";
        /// <summary>
        /// The constant name has "asNewVersion", but the text is "iwOpenNewVersion". Likewise,
        /// g_strIwOpenAsLink2Latest holds "iwOpenLinkToLatest".
        /// </summary>
        public const string g_strIwOpenasNewVersion = "iwOpenNewVersion";
        public const string g_strIwOpeninBrowser = "iwOpeninBrowser";
        public const string g_strIwOpenwithTransform = "iwOpenwithTransform";
        public const string g_strIwOpeninProtectedView = "iwOpeninProtectedView";
        public const string g_strIwOpenandRepair = "iwOpenandRepair";
        public const string g_strIwLocalOpen = "iwLocalOpen";  
        public const string g_strIwOpenAsLink = "iwOpenAsLink";
        public const string g_strIwOpenAsLink2Latest = "iwOpenLinkToLatest";
    

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: App Name
        /// Description: Constant value accessing Word options
        /// </summary>
        public const string g_strWord = "word";
        public const string g_VALUE_ENABLE_EXPLICIT_COM_RELEASE = "EnableExplicitComRelease";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: App Name
        /// Description: Constant value accessing Excel options
        /// </summary>
        public const string g_strExcel = "excel";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID Key
        /// Description: Constant value accessing to show events when embedded 
        /// </summary>
        public const string g_VALUE_ENABLE_EVENTS_WHEN_EMBEDDED = "EnableEventsWhenEmbedded";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID Key
        /// Description: Constant value accessing to re-save files w/locale change
        /// </summary>
        public const string g_VALUE_ENABLE_RE_SAVE_WITH_LOCALE = "EnableReSaveWithLocale";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID Key
        /// Description: Constant value accessing to discard protected document changes on close
        /// </summary>
        public const string g_VALUE_DISCARD_PROTECTED_CHANGES_ON_CLOSE = "DiscardProtectedChangesOnClose";

        
        /// <sumary>
        /// Integration
        /// </sumary>
        public const string g_IntegrationOption = "integration";
        
        /// <summary>
        /// Options: [Boolean]]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing Passive Mode
        /// </summary>
        public const string g_VALUE_PASSIVE_MODE = "PassiveMode";

        /// <summary>
        /// Options: 0 or 1]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing GUI Mode
        /// </summary>
        public const string g_VALUE_GUI_MODE = "GUIMode";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID Key
        /// Description: Constant value accessing preserve the old version of the backup file
        /// </summary>
        public const string g_VALUE_PRESERVE_OLD_VERSION = "PreserveOldVersion";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID Key
        /// Description: Constant value accessing "Disable No Button"
        /// </summary>
        public const string g_VALUE_DISABLE_NO_BUTTON = "Disable No Button";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID Key
        /// Description: Constant value accessing "Do not synchronize the links in the document with its corresponding link in weldaVo Work"
        ///              Although we named "RemoveMergeLinkOnClose", its main purpose is to break link as client closed
        /// </summary>
        public const string g_VALUE_REMOVEMERGELINKONCLOSE = "RemoveMergeLinkOnClose";

        /// <summary>
        /// There is one open-filter key per host application. Visio has two, one for drawings and
        /// one for pictures, and PictureDocumentOpenFilter is separate from both.
        /// </summary>
        public const string g_VALUE_WORD_DOCUMENTOPENFILTER = "WordDocumentOpenFilter";
        public const string g_VALUE_EXCEL_DOCUMENTOPENFILTER = "ExcelDocumentOpenFilter";
        public const string g_VALUE_POWERPOINT_DOCUMENTOPENFILTER = "PowerPointDocumentOpenFilter";
        public const string g_VALUE_VISIO_DOCUMENTOPENFILTER = "VisioDocumentOpenFilter";
        public const string g_VALUE_PROJECT_DOCUMENTOPENFILTER = "ProjectDocumentOpenFilter";
        public const string g_VALUE_PICTURE_DOCUMENTOPENFILTER = "PictureDocumentOpenFilter";
        public const string g_VALUE_VISIO_PICTURE_DOCUMENTOPENFILTER = "VisioPictureDocumentOpenFilter";
        public const string g_VALUE_WORD_CLAUSE_FINDER = "WordClauseFinder";
        public const string g_VALUE_INTEGRATED_PROCESSES = "IntegratedProcesses";

        /// <summary>
        /// The text must stay exactly as written, including "Convertion". Any change makes it a
        /// different key.
        /// </summary>
        public const string g_VALUE_LEGACY_FILE_POST_CONVERTION_ACTION = "iwLegacyFilePostConvertionAction";
        public const string g_VALUE_WELDAVO_OLE_LINKING = "weldaVoOleLinking";
        public const string g_VALUE_CHECK_EMBEDDED_WINWORD_IN_PPT = "CheckEmbeddedWordFile";
        public const string g_VALUE_WELDAVO_ENHANCED_ACCESSIBILITY = "weldaVoEnhancedAccessibility";
        
        public const string g_VALUE_RESET_WEBVIEW2_CACHE_FOLDER_ON_STARTUP = "iwResetWebView2CacheFolderOnStartup";
        public const string g_VALUE_ADOBE_READER_INTEGRATED = "AdobeReaderIntegrated";
        public const string g_VALUE_ADOBE_INTEGRATED = "AdobeIntegrated";
        public const string g_VALUE_IMAN_BLOCK_UPDATELINK_AT_OPEN = "iManBlockUpdateLinkAtOpen";

        public const string g_VALUE_WORD_RESET_NORMAL_TEMPLATES_AFTER_KEYBOARD_BINDING = "ResetWordTemplatesAfterKeyboardBinding";
        public const string g_VALUE_WORD_CHECK_NORMAL_TEMPLATES = "MonitorWordTemplates";

        public const string g_VALUE_SAVE_READONLY_TO_WELDAVO = "SaveReadOnlyToweldaVo";

        public const string g_VALUE_WORD_DONOT_SHOW_OPEN_ON_MAIL_MERGE = "WordDoNotShowOpenOnMailMerge";
        public const string g_VALUE_ALLOW_WORD_UNSAFE_SAVE = "AllowWordUnsafeSave";

        public const string g_VALUE_DPI_AWARENESS_CONTEXT = "SetProcessDpiAwarenessContextFlag";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: App Name
        /// Description: Constant value accessing auto footer respond to option value
        /// </summary>
        public const string g_strFooter = "footer";

        /// <summary>
        /// The footer format key carries the "iw" prefix, unlike AutoInsert, SeekAccess and
        /// UpdateOnOpen.
        /// </summary>
        public const string g_VALUE_FOOTERFORMAT = "iwFooterFormat";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing auto footer respond to option value
       /// </summary>
       public const string g_VALUE_AUTOFOOTER = "AutoInsert";

        public const string g_VALUE_SEEKACCESS = "SeekAccess";
        public const string g_VALUE_UPDATEONOPEN = "UpdateOnOpen";
        public const string g_VALUE_WORDLEGACYFOOTERDETECTION = "WordLegacyFooterDetection";

        public const string g_strAudit = "audit";
       
        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing "Enable Auditing of Microsoft Word Print" option of 
        /// weldaVo Work for Microsoft Outlook
        /// </summary>
        public const string g_VALUE_ENABLE_AUDIT_WORD_PRINT = "EnableAuditWordPrint";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing "Enable Auditing of Microsoft Word Save Before Print" option of 
        /// weldaVo Work for Microsoft Outlook
        /// </summary>
        public const string g_VALUE_ENABLE_AUDIT_WORD_SAVE_BEFORE_PRINT = "EnableAuditWordSaveBeforePrint";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing "Enable Auditing of Microsoft Excel Print" option of 
        /// weldaVo Work for Microsoft Outlook
        /// </summary>
        public const string g_VALUE_ENABLE_AUDIT_EXCEL_PRINT = "EnableAuditExcelPrint";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing "Enable Auditing of Microsoft PowerPoint Print" option of 
        /// weldaVo Work for Microsoft Outlook
        /// </summary>
        public const string g_VALUE_ENABLE_AUDIT_PPT_PRINT = "EnableAuditPowerPointPrint";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing "Enable Auditing of Microsoft Project Print" option of 
        /// weldaVo Work for Microsoft Outlook
        /// </summary>
        public const string g_VALUE_ENABLE_AUDIT_PROJECT_PRINT = "EnableAuditProjectPrint";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing "Number of pages of a document to print" option of 
        /// weldaVo Work for Microsoft Outlook
        /// </summary>
        public const string g_VALUE_AUDIT_WORD_PRINT_PAGES = "AuditWordPrintPages";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing "Number of pages of a document to print" option of 
        /// weldaVo Work for Microsoft Outlook
        /// </summary>
        public const string g_VALUE_AUDIT_EXCEL_PRINT_PAGES = "AuditExcelPrintPages";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing "Number of pages of a document to print" option of 
        /// weldaVo Work for Microsoft Outlook
        /// </summary>
        public const string g_VALUE_AUDIT_PPT_PRINT_PAGES = "AuditPowerPointPrintPages";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Key
        /// Description: Constant value to get Profiling flag. Specdes application id
        /// </summary>
        public const string g_strPreProfile = "preProfile";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID: Option Key
        /// Description: Constant value to get Profiling flag
        /// </summary>
        public const string g_VALUE_ENABLE_PROFILING_NEW_FILE = "enableProfilingNewFile";

        // preProfile Word
        public const string g_VALUE_ENABLE_WORD_APP = "Word";

        // preProfile Excel
        public const string g_VALUE_ENABLE_EXCEL_APP = "Excel";

        // preProfile PowerPoint
        public const string g_VALUE_ENABLE_PPT_APP = "PowerPoint";

        // preProfile Visio
        public const string g_VALUE_ENABLE_VISIO_APP = "Visio";

        // preProfile MSProject
        public const string g_VALUE_ENABLE_MSProject_APP = "MSProject";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: App Name
        /// Description: This section enables workagent (server-side) related information
        /// </summary>
        public const string g_strWorkAgent = "workagent";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing notification threshold kept at the agent from the client
        /// </summary>
        public const string g_strNotificationCountThreshold = "NotificationCountThreshold";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing notification age kept at the agent from the client
        /// </summary>
        public const string g_strNotificationAgeThreshold = "NotificationAgeThreshold";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing attention threshold kept at the agent from the client
        /// </summary>
        public const string g_strAttentionCountThreshold = "AttentionCountThreshold";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing attention age kept at the agent from the client
        /// </summary>
        public const string g_strAttentionAgeThreshold = "AttentionAgeThreshold";
        /// <summary>
        /// "IntegratedProcesses" is the tail of this key's text, so a Contains or EndsWith match on
        /// it also hits NonIntegratedProcesses. Compare whole keys.
        /// </summary>
        public const string g_strNonIntegratedProcesses = "NonIntegratedProcesses";
        public const string g_strRestrictOriginsToRegisteredServers = "RestrictOriginsToRegisteredServers";
        public const string g_strAllowedOrigins = "AllowedOrigins";
        public const string g_strHideAgentAutoUpdateMenu = "HideAgentAutoUpdateMenu";

        /// <summary>
        ///  Options: [String]
        ///  Type of Option ID: Option Key
        ///  Description: Constant value accessing port range the agent listens on for requests from weldaVo Work Server or the clients
        /// </summary>
        public const string g_strListeningPortRange = "ListeningPortRange";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing frequency of checking for updates from weldaVo Work Server
        /// </summary>
        public const string g_strAutoUpdateCheckInterval = "AutoUpdateCheckInterval";

        /// <summary>
        /// Options: [List<String>]
        /// Type of Option ID: Option Value
        /// Description: List of third party integrated applications
        /// </summary>
        public const string g_str3rdPartyIntegratedProcesses = "ThirdPartyIntegratedProcesses";
        /// <summary>
        /// The constant name says ChannelSelectionEnabled, but the text is
        /// "EnableAutoUpdateChannelSelection".
        /// </summary>
        public const string g_strChannelSelectionEnabled = "EnableAutoUpdateChannelSelection";
        /// <summary>
        /// The text says the countdown is counted in days.
        /// </summary>
        public const string g_strUpdateCountdownInDays = "UpdateCountdownInDays";

        /// <summary>
        /// Document Link commands
        /// </summary>
        public const string g_strDocumentLinkCommands = "documentLinkCommands";
        public const string g_strIwLinkLatestVersion = "iwLinkLatestVersion";
        public const string g_strIwLinkThisVersion = "iwLinkThisVersion";

        public const string g_strPDDocModifiedDate = "PDDocModifiedDate";
        public const string g_strMatchedSmartPDDocTagXml = "MatchedSmartPDDocTagXml";

        public const string g_strPDDocPages = "PDDocPages";
        public const string g_strPDDocPageNumber = "PDDocPageNumber";
        public const string g_strPDDocPageLocation = "PDDocPageLocation";

        public const string g_strAcrobatPlugInHostAction = "AcrobatPlugInHostAction";

        /// <summary>
        /// Cost recovery 
        /// </summary>
        public const string g_strCostRecovery = "costrecovery";
        /// <summary>
        /// "Enabled" is also the text of g_VALUE_ENABLE_ADOBE_CONVERSION, so the two constants
        /// compare equal. Only the section, "costrecovery" or "adobeconversion", tells the two
        /// settings apart.
        /// </summary>
        public const string g_VALUE_ENABLE_COST_RECOVERY = "Enabled";
        /// <summary>
        /// "Interval" carries no unit in its text.
        /// </summary>
        public const string g_VALUE_COST_RECOVERY_INTERVAL = "Interval";

        /// <summary>
        /// Adoeb Conversion
        /// </summary>
        public const string g_strAdobeConversion = "adobeconversion";
        /// <summary>
        /// This has the same text as g_VALUE_ENABLE_COST_RECOVERY, so one switch statement cannot
        /// have a case label for both.
        /// </summary>
        public const string g_VALUE_ENABLE_ADOBE_CONVERSION = "Enabled";

        /// <summary>
        /// Options: [String]
        /// Type of Option Id: Option Value
        /// Description: Constant value accessing attribute configuring web download URI response
        /// </summary>
        public const string g_strWebDownload = "webdownload";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: Option Value
        /// Description: Constant value configuring the download URI schema
        /// </summary>
        public const string g_strWebDownloadFileFormat = "WebDownloadFileFormat";
        /// <summary>
        /// The text is "WebDownloadVersionFormat", without the "File" that the constant name has.
        /// </summary>
        public const string g_strWebDownloadVersionFileFormat = "WebDownloadVersionFormat";

        /// <summary>
        /// Options: [String]
        /// Type of Option Id: Option Value
        /// Description: Constant value configuring the default download directory where the agent saves the file for browser-based client
        /// </summary>
        public const string g_strWebDownloadPath = "WebDownloadPath";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option Id: Option Value
        /// Description: Constant value indicating always getting the latest file version from weldaVo Work Server
        /// </summary>
        public const string g_strWebDownloadAlwaysLatest = "WebDownloadAlwaysLatest";

        /// <summary>
        /// Options: [Number]
        /// Type of Option Id: Option Value
        /// Description: Constant value indicating the minimum numbers of files requested to be downloaded to compress files into ZIP file.
        /// </summary>
        public const string g_strWebDownloadMininumFiles2Zip = "WebDownloadMininumFiles2Zip";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: App Name
        /// Description: Constant value accessing shellexecute application
        /// </summary>
        public const string g_shellexecute = "shellexecute";

        /// <summary>
        /// Options: [Dictionary<String, Object>]
        /// Type of Option ID: Appliction Name
        /// Description: Utilize a "blacklist" architecture by default, default is empty
        /// </summary>
        public const string g_blacklist = "blacklist";

        /// <summary>
        /// Options: [Dictionary<String, Object>]
        /// Type of Option ID: Appliction Name
        /// Description: Utilize a "whitelist" architecture by default, default is empty
        /// </summary>
        public const string g_whitelist = "whitelist";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: App Name
        /// Description: Constant value accessing backstage view options related information
        /// </summary>
        public const string g_strBackstageView = "backstageView";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing the dirty flag of backstage view menu option value
        /// </summary>
        public const string g_VALUE_CACHE_BS_OBJECTS = "CacheObjects";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option ID: Option Key
        /// Description: Constant value accessing the automatic update of backstage view
        /// </summary>
        public const string g_VALUE_AUTO_BS_VIEW = "AutoUpdateView";

        /// <summary>
        /// Services the Autodiscover Availability service to return account settings for any Microsoft Office Outlook email account for mail exchange.
        /// </summary>
        public const string g_strAutodiscover = "Autodiscover";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID: Option Key
        /// Description: Constant value when DNS timed out
        /// </summary>
        public const string g_strDnsTimeout = "DnsTimeout";

        /// <summary>
        /// Options: [String]
        /// Type of Option ID: App Name
        /// Description: Constant value accessing client type option
        /// </summary>
        public const string g_strOutlook = "Outlook";

        /// <summary>
        /// Options: [Number]
        /// Type of Option ID : Option Key
        /// Description: Sets a Maximum size in MB to maximum size of Outgoing Attachment is allowed. By default value is 20 MB.
        /// </summary>
        public const string g_strMaxOutgoingAttachmentSizeInMB = "MaxOutgoingAttachmentSizeInMB";
         

        /// <summary>
        /// Options [String]
        /// Type of Option key: Option Key
        /// Description: Constant value accessing default expirationtiem for SecureSend link
        /// </summary>
        public const string g_strSecureSend_DefaultExpirationInDays = "SecureSend.DefaultExpirationInDays";

        /// <summary>
        /// Options [Boolean]
        /// Type of Option key: Option Key
        /// Description: Constant value accessing default setting for restricted access
        /// </summary>
        public const string g_strSecureSend_RestrictedAccessEnabled = "SecureSend.RestrictedAccessEnabledByDefault";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option key: Option Key
        /// Description: Constant value to determine whether to enable Azure single sign-on in the work pane.
        /// </summary>
        public const string g_strEnableSSOInWorkPane = "EnableAzureSSOInWorkPane";

        /// <summary>
        /// Options: [Boolean]
        /// Type of Option key: Option Key
        /// Description: Constant value to determine whether to enable native dialog or custom dialog pertaining to Azure entraid.
        /// </summary>
        public const string g_strEnableDefaultScriptDialogs = "EnableDefaultScriptDialogsInWorkPane";

        // Coauthoring feature added in Agent v10.2
        public const string g_strCoauthoring = "coauthoring";
        public const string g_strUserLookupMaxResults = "UserLookupMaxResults";
        public const string g_strUserLookupActiveUsers = "UserLookupActiveUsers";

        //Microsoft 365 for the desktop feature.
        public const string g_strEnableMicrosoft365forthedesktop = "EnableMicrosoft365forthedesktop";
        /// <summary>
        /// These three texts differ in form: "disabled" is all lowercase and the other two start
        /// with "Enable-". An ordinal comparison is case-sensitive, so "Disabled" does not equal
        /// g_Value_M365forthedesktopDisabled.
        /// </summary>
        public const string g_Value_M365forthedesktopDisabled = "disabled";
        public const string g_Value_M365forthedesktopAsDefault = "Enable-M365forthedesktopAsDefault";
        public const string g_Value_ExclusiveCheckoutAsDefault = "Enable-ExclusiveCheckoutAsDefault";

        /// <summary>
        /// Options: [Number] Type of Option key: Option Key Description: Constant value for Secure Send number of retry.
        /// </summary>
        public const string g_strNgcSaveRetryCount = "NgcSaveRetryCount";
    };
}
