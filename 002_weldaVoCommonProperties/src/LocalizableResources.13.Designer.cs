namespace weldaVo.Common.Properties {
    public partial class LocalizableResources {
        
        public static string TOOLTIP_ACCESSDATE {
            get {
                return ResourceManager.GetString("TOOLTIP_ACCESSDATE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_AUTHOR {
            get {
                return ResourceManager.GetString("TOOLTIP_AUTHOR", resourceCulture);
            }
        }
        
        public static string TOOLTIP_BYTES {
            get {
                return ResourceManager.GetString("TOOLTIP_BYTES", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CLIENT {
            get {
                return ResourceManager.GetString("TOOLTIP_CLIENT", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CONVERT_CLASS_LINKS {
            get {
                return ResourceManager.GetString("TOOLTIP_CONVERT_CLASS_LINKS", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CREATED {
            get {
                return ResourceManager.GetString("TOOLTIP_CREATED", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CREATEDATE {
            get {
                return ResourceManager.GetString("TOOLTIP_CREATEDATE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_DATABASE {
            get {
                return ResourceManager.GetString("TOOLTIP_DATABASE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_DEFAULT_SECURITY {
            get {
                return ResourceManager.GetString("TOOLTIP_DEFAULT_SECURITY", resourceCulture);
            }
        }
        
        public static string TOOLTIP_DESCRIPTION {
            get {
                return ResourceManager.GetString("TOOLTIP_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string TOOLTIP_DOCNUM {
            get {
                return ResourceManager.GetString("TOOLTIP_DOCNUM", resourceCulture);
            }
        }
        
        public static string TOOLTIP_DOCVERSION {
            get {
                return ResourceManager.GetString("TOOLTIP_DOCVERSION", resourceCulture);
            }
        }
        
        public static string TOOLTIP_EXTENSION {
            get {
                return ResourceManager.GetString("TOOLTIP_EXTENSION", resourceCulture);
            }
        }
        
        public static string TOOLTIP_FILEDESCRIPTION {
            get {
                return ResourceManager.GetString("TOOLTIP_FILEDESCRIPTION", resourceCulture);
            }
        }
        
        public static string TOOLTIP_FOLDER_TYPE {
            get {
                return ResourceManager.GetString("TOOLTIP_FOLDER_TYPE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_GOTOCONTENT_DISABLED {
            get {
                return ResourceManager.GetString("TOOLTIP_GOTOCONTENT_DISABLED", resourceCulture);
            }
        }
        
        public static string TOOLTIP_HAS_ATTACHMENTS {
            get {
                return ResourceManager.GetString("TOOLTIP_HAS_ATTACHMENTS", resourceCulture);
            }
        }
        
        public static string TOOLTIP_HAS_DOCUMENTS {
            get {
                return ResourceManager.GetString("TOOLTIP_HAS_DOCUMENTS", resourceCulture);
            }
        }
        
        public static string TOOLTIP_HAS_SUBFOLDERS {
            get {
                return ResourceManager.GetString("TOOLTIP_HAS_SUBFOLDERS", resourceCulture);
            }
        }
        
        public static string TOOLTIP_INFO_PANEL_CLOSE {
            get {
                return ResourceManager.GetString("TOOLTIP_INFO_PANEL_CLOSE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_INFO_PANEL_OPEN {
            get {
                return ResourceManager.GetString("TOOLTIP_INFO_PANEL_OPEN", resourceCulture);
            }
        }
        
        public static string TOOLTIP_LASTUSER {
            get {
                return ResourceManager.GetString("TOOLTIP_LASTUSER", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MATTER {
            get {
                return ResourceManager.GetString("TOOLTIP_MATTER", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MODIFIED {
            get {
                return ResourceManager.GetString("TOOLTIP_MODIFIED", resourceCulture);
            }
        }
        
        public static string TOOLTIP_OWNER {
            get {
                return ResourceManager.GetString("TOOLTIP_OWNER", resourceCulture);
            }
        }
        
        public static string TOOLTIP_SAVE_NATIVE_LINKS_TO_WELDAVO {
            get {
                return ResourceManager.GetString("TOOLTIP_SAVE_NATIVE_LINKS_TO_WELDAVO", resourceCulture);
            }
        }
        
        public static string TOOLTIP_SIZE {
            get {
                return ResourceManager.GetString("TOOLTIP_SIZE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_TARGET_DB {
            get {
                return ResourceManager.GetString("TOOLTIP_TARGET_DB", resourceCulture);
            }
        }
        
        public static string TOOLTIP_UPDATE_WORK_LINKS {
            get {
                return ResourceManager.GetString("TOOLTIP_UPDATE_WORK_LINKS", resourceCulture);
            }
        }
        
        public static string tooltipAbout {
            get {
                return ResourceManager.GetString("tooltipAbout", resourceCulture);
            }
        }
        
        public static string tooltipBrowseAndFile {
            get {
                return ResourceManager.GetString("tooltipBrowseAndFile", resourceCulture);
            }
        }
        
        public static string tooltipBrowseAndFile_ReadEmailWindow {
            get {
                return ResourceManager.GetString("tooltipBrowseAndFile_ReadEmailWindow", resourceCulture);
            }
        }
        
        public static string tooltipBrowseButton {
            get {
                return ResourceManager.GetString("tooltipBrowseButton", resourceCulture);
            }
        }
        
        public static string tooltipBrowseFolder {
            get {
                return ResourceManager.GetString("tooltipBrowseFolder", resourceCulture);
            }
        }
        
        public static string tooltipBrowseFolder_ReadEmailWindow {
            get {
                return ResourceManager.GetString("tooltipBrowseFolder_ReadEmailWindow", resourceCulture);
            }
        }
        
        public static string tooltipCancelSendAndFile {
            get {
                return ResourceManager.GetString("tooltipCancelSendAndFile", resourceCulture);
            }
        }
        
        public static string tooltipChangeView {
            get {
                return ResourceManager.GetString("tooltipChangeView", resourceCulture);
            }
        }
        
        public static string tooltipClearSuggestion {
            get {
                return ResourceManager.GetString("tooltipClearSuggestion", resourceCulture);
            }
        }
        
        public static string tooltipDocket {
            get {
                return ResourceManager.GetString("tooltipDocket", resourceCulture);
            }
        }
        
        public static string tooltipFile {
            get {
                return ResourceManager.GetString("tooltipFile", resourceCulture);
            }
        }
        
        public static string tooltipFileAsPrivate {
            get {
                return ResourceManager.GetString("tooltipFileAsPrivate", resourceCulture);
            }
        }
        
        public static string tooltipFileAsPrivate_ReadEmailWindow {
            get {
                return ResourceManager.GetString("tooltipFileAsPrivate_ReadEmailWindow", resourceCulture);
            }
        }
        
        public static string tooltipFileDelete {
            get {
                return ResourceManager.GetString("tooltipFileDelete", resourceCulture);
            }
        }
        
        public static string tooltipFileDelete_ReadEmailWindow {
            get {
                return ResourceManager.GetString("tooltipFileDelete_ReadEmailWindow", resourceCulture);
            }
        }
        
        public static string tooltipFilePrint {
            get {
                return ResourceManager.GetString("tooltipFilePrint", resourceCulture);
            }
        }
        
        public static string tooltipFilePrint_ComposeWindow {
            get {
                return ResourceManager.GetString("tooltipFilePrint_ComposeWindow", resourceCulture);
            }
        }
        
        public static string tooltipFilePrint_ReadEmailWindow {
            get {
                return ResourceManager.GetString("tooltipFilePrint_ReadEmailWindow", resourceCulture);
            }
        }
        
        public static string tooltipFileRename {
            get {
                return ResourceManager.GetString("tooltipFileRename", resourceCulture);
            }
        }
        
        public static string tooltipFileTo {
            get {
                return ResourceManager.GetString("tooltipFileTo", resourceCulture);
            }
        }
        
        public static string tooltipFileToSelelectedLocations {
            get {
                return ResourceManager.GetString("tooltipFileToSelelectedLocations", resourceCulture);
            }
        }
        
        public static string tooltipFilingTaskPane {
            get {
                return ResourceManager.GetString("tooltipFilingTaskPane", resourceCulture);
            }
        }
        
        public static string tooltipFindWorkspace {
            get {
                return ResourceManager.GetString("tooltipFindWorkspace", resourceCulture);
            }
        }
        
        public static string tooltipHelp {
            get {
                return ResourceManager.GetString("tooltipHelp", resourceCulture);
            }
        }
        
        public static string tooltipHideClientMatter {
            get {
                return ResourceManager.GetString("tooltipHideClientMatter", resourceCulture);
            }
        }
        
        public static string tooltipInsertAttachment {
            get {
                return ResourceManager.GetString("tooltipInsertAttachment", resourceCulture);
            }
        }
        
        public static string tooltipLogin {
            get {
                return ResourceManager.GetString("tooltipLogin", resourceCulture);
            }
        }
        
        public static string tooltipMultipleSuggestions {
            get {
                return ResourceManager.GetString("tooltipMultipleSuggestions", resourceCulture);
            }
        }
        
        public static string tooltipProperties {
            get {
                return ResourceManager.GetString("tooltipProperties", resourceCulture);
            }
        }
        
        public static string tooltipQuickFile {
            get {
                return ResourceManager.GetString("tooltipQuickFile", resourceCulture);
            }
        }
        
        public static string tooltipQuickFile_ReadEmailWindow {
            get {
                return ResourceManager.GetString("tooltipQuickFile_ReadEmailWindow", resourceCulture);
            }
        }
        
        public static string tooltipRecentSearches {
            get {
                return ResourceManager.GetString("tooltipRecentSearches", resourceCulture);
            }
        }
        
        public static string tooltipSaveAttachments {
            get {
                return ResourceManager.GetString("tooltipSaveAttachments", resourceCulture);
            }
        }
        
        public static string tooltipSecureSend {
            get {
                return ResourceManager.GetString("tooltipSecureSend", resourceCulture);
            }
        }
        
        public static string tooltipSelectLocations {
            get {
                return ResourceManager.GetString("tooltipSelectLocations", resourceCulture);
            }
        }
        
        public static string tooltipSelectSearchLangauge {
            get {
                return ResourceManager.GetString("tooltipSelectSearchLangauge", resourceCulture);
            }
        }
        
        public static string tooltipSendAndFile {
            get {
                return ResourceManager.GetString("tooltipSendAndFile", resourceCulture);
            }
        }
        
        public static string tooltipSendOnly {
            get {
                return ResourceManager.GetString("tooltipSendOnly", resourceCulture);
            }
        }
        
        public static string tooltipShowClientMatter {
            get {
                return ResourceManager.GetString("tooltipShowClientMatter", resourceCulture);
            }
        }
        
        public static string tooltipShowHide {
            get {
                return ResourceManager.GetString("tooltipShowHide", resourceCulture);
            }
        }
        
        public static string tooltipTrackerButton {
            get {
                return ResourceManager.GetString("tooltipTrackerButton", resourceCulture);
            }
        }
        
        public static string TRY_THE_NEW_INTERFACE {
            get {
                return ResourceManager.GetString("TRY_THE_NEW_INTERFACE", resourceCulture);
            }
        }
        
        public static string TRY_THE_NEW_INTERFACE_REASON {
            get {
                return ResourceManager.GetString("TRY_THE_NEW_INTERFACE_REASON", resourceCulture);
            }
        }
        
        public static string txtDeleteSuggestion {
            get {
                return ResourceManager.GetString("txtDeleteSuggestion", resourceCulture);
            }
        }
        
        public static string txtFilingCompleted {
            get {
                return ResourceManager.GetString("txtFilingCompleted", resourceCulture);
            }
        }
        
        public static string txtFilingProgress_ServerBusy {
            get {
                return ResourceManager.GetString("txtFilingProgress_ServerBusy", resourceCulture);
            }
        }
        
        public static string txtFilingProgressCollecting {
            get {
                return ResourceManager.GetString("txtFilingProgressCollecting", resourceCulture);
            }
        }
        
        public static string txtFilingProgressInfo {
            get {
                return ResourceManager.GetString("txtFilingProgressInfo", resourceCulture);
            }
        }
        
        public static string txtFilingProgressQueuing {
            get {
                return ResourceManager.GetString("txtFilingProgressQueuing", resourceCulture);
            }
        }
        
        public static string txtLinkToweldaVoFolderPrompt {
            get {
                return ResourceManager.GetString("txtLinkToweldaVoFolderPrompt", resourceCulture);
            }
        }
        
        public static string txtProgressDialogText {
            get {
                return ResourceManager.GetString("txtProgressDialogText", resourceCulture);
            }
        }
        
        public static string txtTrackerJobsProgressInfo {
            get {
                return ResourceManager.GetString("txtTrackerJobsProgressInfo", resourceCulture);
            }
        }
        
        public static string UNDO {
            get {
                return ResourceManager.GetString("UNDO", resourceCulture);
            }
        }
        
        public static string Untitled {
            get {
                return ResourceManager.GetString("Untitled", resourceCulture);
            }
        }
        
        public static string UPDATES_INFO {
            get {
                return ResourceManager.GetString("UPDATES_INFO", resourceCulture);
            }
        }
        
        public static string UPDATES_INSTALLED {
            get {
                return ResourceManager.GetString("UPDATES_INSTALLED", resourceCulture);
            }
        }
        
        public static string Uploading_Secure_Attachments_Busy {
            get {
                return ResourceManager.GetString("Uploading_Secure_Attachments_Busy", resourceCulture);
            }
        }
        
        public static string UseSameDestination {
            get {
                return ResourceManager.GetString("UseSameDestination", resourceCulture);
            }
        }
        
        public static string VER {
            get {
                return ResourceManager.GetString("VER", resourceCulture);
            }
        }
        
        public static string VIEW_LOCATIONS {
            get {
                return ResourceManager.GetString("VIEW_LOCATIONS", resourceCulture);
            }
        }
        
        public static string VIS_FILTER_ALL_FILES {
            get {
                return ResourceManager.GetString("VIS_FILTER_ALL_FILES", resourceCulture);
            }
        }
        
        public static string VIS_FILTER_SCALABLE_VECTOR {
            get {
                return ResourceManager.GetString("VIS_FILTER_SCALABLE_VECTOR", resourceCulture);
            }
        }
        
        public static string VIS_FILTER_VISIO_DRAWING {
            get {
                return ResourceManager.GetString("VIS_FILTER_VISIO_DRAWING", resourceCulture);
            }
        }
        
        public static string VIS_FILTER_VISIO_STENCIL {
            get {
                return ResourceManager.GetString("VIS_FILTER_VISIO_STENCIL", resourceCulture);
            }
        }
        
        public static string VIS_FILTER_VISIO_TEMPLATES {
            get {
                return ResourceManager.GetString("VIS_FILTER_VISIO_TEMPLATES", resourceCulture);
            }
        }
        
        public static string VIS_FILTER_VISIO_WEB_DRAWING {
            get {
                return ResourceManager.GetString("VIS_FILTER_VISIO_WEB_DRAWING", resourceCulture);
            }
        }
        
        public static string VIS_FILTER_VISIO_WORKSPACE {
            get {
                return ResourceManager.GetString("VIS_FILTER_VISIO_WORKSPACE", resourceCulture);
            }
        }
        
        public static string VS_20032010DRAWING {
            get {
                return ResourceManager.GetString("VS_20032010DRAWING", resourceCulture);
            }
        }
        
        public static string VS_20032010STENCIL {
            get {
                return ResourceManager.GetString("VS_20032010STENCIL", resourceCulture);
            }
        }
        
        public static string VS_20032010TEMPLATE {
            get {
                return ResourceManager.GetString("VS_20032010TEMPLATE", resourceCulture);
            }
        }
        
        public static string VS_2010WEBDRAWING {
            get {
                return ResourceManager.GetString("VS_2010WEBDRAWING", resourceCulture);
            }
        }
        
        public static string VS_DRAWING {
            get {
                return ResourceManager.GetString("VS_DRAWING", resourceCulture);
            }
        }
        
        public static string VS_MACROENABLEDDRAWING {
            get {
                return ResourceManager.GetString("VS_MACROENABLEDDRAWING", resourceCulture);
            }
        }
        
        public static string VS_MACROENABLEDSTENCIL {
            get {
                return ResourceManager.GetString("VS_MACROENABLEDSTENCIL", resourceCulture);
            }
        }
        
        public static string VS_MACROENABLEDTEMPLATE {
            get {
                return ResourceManager.GetString("VS_MACROENABLEDTEMPLATE", resourceCulture);
            }
        }
        
        public static string VS_STENCIL {
            get {
                return ResourceManager.GetString("VS_STENCIL", resourceCulture);
            }
        }
        
        public static string VS_TEMPLATE {
            get {
                return ResourceManager.GetString("VS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string W_BREAK_EXCEL_LINKSOURCES {
            get {
                return ResourceManager.GetString("W_BREAK_EXCEL_LINKSOURCES", resourceCulture);
            }
        }
        
        public static string W_CHECKEDOUT_BY_ME_MISSING {
            get {
                return ResourceManager.GetString("W_CHECKEDOUT_BY_ME_MISSING", resourceCulture);
            }
        }
        
        public static string W_CHECKEDOUT_BY_ME_READONLY {
            get {
                return ResourceManager.GetString("W_CHECKEDOUT_BY_ME_READONLY", resourceCulture);
            }
        }
        
        public static string W_CLEANUP_LOCAL_CACHE {
            get {
                return ResourceManager.GetString("W_CLEANUP_LOCAL_CACHE", resourceCulture);
            }
        }
        
        public static string W_CONFLICT_CONTENTS {
            get {
                return ResourceManager.GetString("W_CONFLICT_CONTENTS", resourceCulture);
            }
        }
        
        public static string W_COPY_CHECKED_FILE {
            get {
                return ResourceManager.GetString("W_COPY_CHECKED_FILE", resourceCulture);
            }
        }
        
        public static string W_DB_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("W_DB_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string W_DOC_400 {
            get {
                return ResourceManager.GetString("W_DOC_400", resourceCulture);
            }
        }
        
        public static string W_DOC_404 {
            get {
                return ResourceManager.GetString("W_DOC_404", resourceCulture);
            }
        }
        
        public static string W_DOC_409 {
            get {
                return ResourceManager.GetString("W_DOC_409", resourceCulture);
            }
        }
        
        public static string W_DOC_500 {
            get {
                return ResourceManager.GetString("W_DOC_500", resourceCulture);
            }
        }
        
        public static string W_DOC_502 {
            get {
                return ResourceManager.GetString("W_DOC_502", resourceCulture);
            }
        }
        
        public static string W_DOCUMENT_DONT_EXIST {
            get {
                return ResourceManager.GetString("W_DOCUMENT_DONT_EXIST", resourceCulture);
            }
        }
        
        public static string W_DOWNLOAD_CHECKEDOUT_AS_RO {
            get {
                return ResourceManager.GetString("W_DOWNLOAD_CHECKEDOUT_AS_RO", resourceCulture);
            }
        }
        
        public static string W_DOWNLOAD_CHECKEDOUT_FILE {
            get {
                return ResourceManager.GetString("W_DOWNLOAD_CHECKEDOUT_FILE", resourceCulture);
            }
        }
        
        public static string W_INSERT_OFFLINE_FILE {
            get {
                return ResourceManager.GetString("W_INSERT_OFFLINE_FILE", resourceCulture);
            }
        }
        
        public static string W_INSERT_PDF_AS_TEXT {
            get {
                return ResourceManager.GetString("W_INSERT_PDF_AS_TEXT", resourceCulture);
            }
        }
        
        public static string W_LOCAL_MODIFIED_SERVER_NEWER {
            get {
                return ResourceManager.GetString("W_LOCAL_MODIFIED_SERVER_NEWER", resourceCulture);
            }
        }
        
        public static string W_LOGINBTN_LOGIN {
            get {
                return ResourceManager.GetString("W_LOGINBTN_LOGIN", resourceCulture);
            }
        }
        
        public static string W_LOGINBTN_RETRY {
            get {
                return ResourceManager.GetString("W_LOGINBTN_RETRY", resourceCulture);
            }
        }
        
        public static string W_MISSING_ONLINE_FILE {
            get {
                return ResourceManager.GetString("W_MISSING_ONLINE_FILE", resourceCulture);
            }
        }
        
        public static string W_NEWVERSION_CHECKEDOUT {
            get {
                return ResourceManager.GetString("W_NEWVERSION_CHECKEDOUT", resourceCulture);
            }
        }
        
        public static string W_NO_SAVE_REPLACE_ORI {
            get {
                return ResourceManager.GetString("W_NO_SAVE_REPLACE_ORI", resourceCulture);
            }
        }
        
        public static string W_NO_SAVE_REPLACE_ORI_2 {
            get {
                return ResourceManager.GetString("W_NO_SAVE_REPLACE_ORI_2", resourceCulture);
            }
        }
        
        public static string W_OLDER_CONTENT {
            get {
                return ResourceManager.GetString("W_OLDER_CONTENT", resourceCulture);
            }
        }
        
        public static string W_ONLY_LATEST {
            get {
                return ResourceManager.GetString("W_ONLY_LATEST", resourceCulture);
            }
        }
        
        public static string W_OP_CHECKEDOUT_FILE {
            get {
                return ResourceManager.GetString("W_OP_CHECKEDOUT_FILE", resourceCulture);
            }
        }
        
        public static string W_OP_DOWNLOAD_CHECKEDOUT_AS_RO {
            get {
                return ResourceManager.GetString("W_OP_DOWNLOAD_CHECKEDOUT_AS_RO", resourceCulture);
            }
        }
        
        public static string W_OP_NOT_SUPPORT_APP {
            get {
                return ResourceManager.GetString("W_OP_NOT_SUPPORT_APP", resourceCulture);
            }
        }
        
        public static string W_OP_NOT_SUPPORT_CONTAINER_APP {
            get {
                return ResourceManager.GetString("W_OP_NOT_SUPPORT_CONTAINER_APP", resourceCulture);
            }
        }
        
        public static string W_OPERATION_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("W_OPERATION_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string W_OutlookArchiveLabel {
            get {
                return ResourceManager.GetString("W_OutlookArchiveLabel", resourceCulture);
            }
        }
        
        public static string W_REPLACE_OLDER_VERSION {
            get {
                return ResourceManager.GetString("W_REPLACE_OLDER_VERSION", resourceCulture);
            }
        }
        
        public static string W_SAVE_ONLINE_LOCKED {
            get {
                return ResourceManager.GetString("W_SAVE_ONLINE_LOCKED", resourceCulture);
            }
        }
        
        public static string W_SAVE_SERVER_NEWER_CONTENT {
            get {
                return ResourceManager.GetString("W_SAVE_SERVER_NEWER_CONTENT", resourceCulture);
            }
        }
        
        public static string W_SAVE_SERVER_NEWER_VER {
            get {
                return ResourceManager.GetString("W_SAVE_SERVER_NEWER_VER", resourceCulture);
            }
        }
        
        public static string W_SAVE_SERVER_NEWER_VER_CHECKEDOUT {
            get {
                return ResourceManager.GetString("W_SAVE_SERVER_NEWER_VER_CHECKEDOUT", resourceCulture);
            }
        }
        
        public static string W_SAVE_SYNC_DIFF_PC_FILE {
            get {
                return ResourceManager.GetString("W_SAVE_SYNC_DIFF_PC_FILE", resourceCulture);
            }
        }
        
        public static string W_SAVE_TO_OLDER_VERSION {
            get {
                return ResourceManager.GetString("W_SAVE_TO_OLDER_VERSION", resourceCulture);
            }
        }
        
        public static string W_SAVE_TO_READONLY {
            get {
                return ResourceManager.GetString("W_SAVE_TO_READONLY", resourceCulture);
            }
        }
        
        public static string W_SEL_VERSION_LOCKED {
            get {
                return ResourceManager.GetString("W_SEL_VERSION_LOCKED", resourceCulture);
            }
        }
        
        public static string W_SELECT {
            get {
                return ResourceManager.GetString("W_SELECT", resourceCulture);
            }
        }
        
        public static string W_UNABLE_LOCK_DOC {
            get {
                return ResourceManager.GetString("W_UNABLE_LOCK_DOC", resourceCulture);
            }
        }
        
        public static string W_UNABLE_OP_FILE_IN_USE {
            get {
                return ResourceManager.GetString("W_UNABLE_OP_FILE_IN_USE", resourceCulture);
            }
        }
        
        public static string W_UNLOCKCMD_CHANGED_FILE {
            get {
                return ResourceManager.GetString("W_UNLOCKCMD_CHANGED_FILE", resourceCulture);
            }
        }
        
        public static string W_WORKSITE_LINK {
            get {
                return ResourceManager.GetString("W_WORKSITE_LINK", resourceCulture);
            }
        }
        
        public static string WD_2003_XML_DOC_12 {
            get {
                return ResourceManager.GetString("WD_2003_XML_DOC_12", resourceCulture);
            }
        }
        
        public static string WD_COMPATIBILITY_MODE {
            get {
                return ResourceManager.GetString("WD_COMPATIBILITY_MODE", resourceCulture);
            }
        }
        
        public static string WD_DOCUMENT {
            get {
                return ResourceManager.GetString("WD_DOCUMENT", resourceCulture);
            }
        }
        
        public static string WD_DOCUMENT_12 {
            get {
                return ResourceManager.GetString("WD_DOCUMENT_12", resourceCulture);
            }
        }
        
        public static string WD_DOCUMENT97_12 {
            get {
                return ResourceManager.GetString("WD_DOCUMENT97_12", resourceCulture);
            }
        }
        
        public static string WD_DOS_TEXT {
            get {
                return ResourceManager.GetString("WD_DOS_TEXT", resourceCulture);
            }
        }
        
        public static string WD_DOS_TEXT_LINE_BREAK {
            get {
                return ResourceManager.GetString("WD_DOS_TEXT_LINE_BREAK", resourceCulture);
            }
        }
        
        public static string WD_FILTER_97_2003_DOC {
            get {
                return ResourceManager.GetString("WD_FILTER_97_2003_DOC", resourceCulture);
            }
        }
        
        public static string WD_FILTER_97_2003_TEMPLATES {
            get {
                return ResourceManager.GetString("WD_FILTER_97_2003_TEMPLATES", resourceCulture);
            }
        }
        
        public static string WD_FILTER_ALL_FILES {
            get {
                return ResourceManager.GetString("WD_FILTER_ALL_FILES", resourceCulture);
            }
        }
        
        public static string WD_FILTER_ALL_TEMPLATES {
            get {
                return ResourceManager.GetString("WD_FILTER_ALL_TEMPLATES", resourceCulture);
            }
        }
        
        public static string WD_FILTER_MACRO_DOC {
            get {
                return ResourceManager.GetString("WD_FILTER_MACRO_DOC", resourceCulture);
            }
        }
        
        public static string WD_FILTER_MACRO_TEMPLATES {
            get {
                return ResourceManager.GetString("WD_FILTER_MACRO_TEMPLATES", resourceCulture);
            }
        }
        
        public static string WD_FILTER_TEMPLATES {
            get {
                return ResourceManager.GetString("WD_FILTER_TEMPLATES", resourceCulture);
            }
        }
        
        public static string WD_FILTER_WORD_DOC {
            get {
                return ResourceManager.GetString("WD_FILTER_WORD_DOC", resourceCulture);
            }
        }
        
        public static string WD_FILTERED_HTML {
            get {
                return ResourceManager.GetString("WD_FILTERED_HTML", resourceCulture);
            }
        }
        
        public static string WD_HTML {
            get {
                return ResourceManager.GetString("WD_HTML", resourceCulture);
            }
        }
        
        public static string WD_MACRO_DOCUMENT_12 {
            get {
                return ResourceManager.GetString("WD_MACRO_DOCUMENT_12", resourceCulture);
            }
        }
        
        public static string WD_MACRO_TEMPLATE_12 {
            get {
                return ResourceManager.GetString("WD_MACRO_TEMPLATE_12", resourceCulture);
            }
        }
        
        public static string WD_RTF {
            get {
                return ResourceManager.GetString("WD_RTF", resourceCulture);
            }
        }
        
        public static string WD_SINGLE_WEBPAGE {
            get {
                return ResourceManager.GetString("WD_SINGLE_WEBPAGE", resourceCulture);
            }
        }
        
        public static string WD_STRICT_OPENXML {
            get {
                return ResourceManager.GetString("WD_STRICT_OPENXML", resourceCulture);
            }
        }
        
        public static string WD_TEMPLATE {
            get {
                return ResourceManager.GetString("WD_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WD_TEMPLATE_12 {
            get {
                return ResourceManager.GetString("WD_TEMPLATE_12", resourceCulture);
            }
        }
        
        public static string WD_TEMPLATE97_12 {
            get {
                return ResourceManager.GetString("WD_TEMPLATE97_12", resourceCulture);
            }
        }
        
        public static string WD_TEXT {
            get {
                return ResourceManager.GetString("WD_TEXT", resourceCulture);
            }
        }
        
        public static string WD_TEXT_12 {
            get {
                return ResourceManager.GetString("WD_TEXT_12", resourceCulture);
            }
        }
        
        public static string WD_TEXT_LINE_BREAK {
            get {
                return ResourceManager.GetString("WD_TEXT_LINE_BREAK", resourceCulture);
            }
        }
        
        public static string WD_UNICODE_TEXT {
            get {
                return ResourceManager.GetString("WD_UNICODE_TEXT", resourceCulture);
            }
        }
        
        public static string WD_WEB_ARCHIVE {
            get {
                return ResourceManager.GetString("WD_WEB_ARCHIVE", resourceCulture);
            }
        }
        
        public static string WD_XML_DOC_12 {
            get {
                return ResourceManager.GetString("WD_XML_DOC_12", resourceCulture);
            }
        }
        
        public static string WebAddress {
            get {
                return ResourceManager.GetString("WebAddress", resourceCulture);
            }
        }
        
        public static string WHATS_NEW {
            get {
                return ResourceManager.GetString("WHATS_NEW", resourceCulture);
            }
        }
        
        public static string WIN_METAFILE_FILTER {
            get {
                return ResourceManager.GetString("WIN_METAFILE_FILTER", resourceCulture);
            }
        }
        
        public static string WorkAgentOptions {
            get {
                return ResourceManager.GetString("WorkAgentOptions", resourceCulture);
            }
        }
        
        public static string WorkAgentWindow {
            get {
                return ResourceManager.GetString("WorkAgentWindow", resourceCulture);
            }
        }
        
        public static string WORKSITE_PDFSAVEAS {
            get {
                return ResourceManager.GetString("WORKSITE_PDFSAVEAS", resourceCulture);
            }
        }
        
        public static string WorkSiteFolderSuffix {
            get {
                return ResourceManager.GetString("WorkSiteFolderSuffix", resourceCulture);
            }
        }
        
        public static string WorkspaceLabel {
            get {
                return ResourceManager.GetString("WorkspaceLabel", resourceCulture);
            }
        }
        
        public static string WorkspaceLocations {
            get {
                return ResourceManager.GetString("WorkspaceLocations", resourceCulture);
            }
        }
        
        public static string WorkspaceSearchList {
            get {
                return ResourceManager.GetString("WorkspaceSearchList", resourceCulture);
            }
        }
        
        public static string WorkspaceSearchView {
            get {
                return ResourceManager.GetString("WorkspaceSearchView", resourceCulture);
            }
        }
        
        public static string XL_ADDIN {
            get {
                return ResourceManager.GetString("XL_ADDIN", resourceCulture);
            }
        }
        
        public static string XL_ADDIN_12 {
            get {
                return ResourceManager.GetString("XL_ADDIN_12", resourceCulture);
            }
        }
        
        public static string XL_ADDIN_97 {
            get {
                return ResourceManager.GetString("XL_ADDIN_97", resourceCulture);
            }
        }
    }
}
