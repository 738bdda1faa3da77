namespace weldaVo.Common.Properties {
    public partial class LocalizableResources {

        public static string IDS_PROTECTED_VIEW {
            get {
                return ResourceManager.GetString("IDS_PROTECTED_VIEW", resourceCulture);
            }
        }
        
        public static string IDS_PROTECTEDVIEW_COMMAND {
            get {
                return ResourceManager.GetString("IDS_PROTECTEDVIEW_COMMAND", resourceCulture);
            }
        }
        
        public static string IDS_PROTECTEDVIEW_SAVE {
            get {
                return ResourceManager.GetString("IDS_PROTECTEDVIEW_SAVE", resourceCulture);
            }
        }
        
        public static string IDS_READ_ONLY {
            get {
                return ResourceManager.GetString("IDS_READ_ONLY", resourceCulture);
            }
        }
        
        public static string IDS_READONLY {
            get {
                return ResourceManager.GetString("IDS_READONLY", resourceCulture);
            }
        }
        
        public static string IDS_RECOVERY_NOT_ON {
            get {
                return ResourceManager.GetString("IDS_RECOVERY_NOT_ON", resourceCulture);
            }
        }
        
        public static string IDS_REDUCE_SIZE {
            get {
                return ResourceManager.GetString("IDS_REDUCE_SIZE", resourceCulture);
            }
        }
        
        public static string IDS_REFRESH {
            get {
                return ResourceManager.GetString("IDS_REFRESH", resourceCulture);
            }
        }
        
        public static string IDS_REGISTER_UNREGISTER {
            get {
                return ResourceManager.GetString("IDS_REGISTER_UNREGISTER", resourceCulture);
            }
        }
        
        public static string IDS_REPLACELINKCAPTION {
            get {
                return ResourceManager.GetString("IDS_REPLACELINKCAPTION", resourceCulture);
            }
        }
        
        public static string IDS_RESOLVE_CONFLICT {
            get {
                return ResourceManager.GetString("IDS_RESOLVE_CONFLICT", resourceCulture);
            }
        }
        
        public static string IDS_RESOLVE_CONFLICT_1 {
            get {
                return ResourceManager.GetString("IDS_RESOLVE_CONFLICT_1", resourceCulture);
            }
        }
        
        public static string IDS_RESTART_APP {
            get {
                return ResourceManager.GetString("IDS_RESTART_APP", resourceCulture);
            }
        }
        
        public static string IDS_RETRIVING_UPDATE_SETTINGS {
            get {
                return ResourceManager.GetString("IDS_RETRIVING_UPDATE_SETTINGS", resourceCulture);
            }
        }
        
        public static string IDS_RETRY {
            get {
                return ResourceManager.GetString("IDS_RETRY", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_ATTACHMENT_COMMENT {
            get {
                return ResourceManager.GetString("IDS_SAVE_ATTACHMENT_COMMENT", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_ATTACHMENT_COMMENT2 {
            get {
                return ResourceManager.GetString("IDS_SAVE_ATTACHMENT_COMMENT2", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_ATTACHMENT_COMMENT3 {
            get {
                return ResourceManager.GetString("IDS_SAVE_ATTACHMENT_COMMENT3", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_SAVE_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_IN_WELDAVO_FOR_FIELD {
            get {
                return ResourceManager.GetString("IDS_SAVE_IN_WELDAVO_FOR_FIELD", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_OPERATION_FAILURE {
            get {
                return ResourceManager.GetString("IDS_SAVE_OPERATION_FAILURE", resourceCulture);
            }
        }
        
        public static string IDS_SAVEAS_COMMAND_FAILED {
            get {
                return ResourceManager.GetString("IDS_SAVEAS_COMMAND_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_SAVEAS_EXISTING_MSG {
            get {
                return ResourceManager.GetString("IDS_SAVEAS_EXISTING_MSG", resourceCulture);
            }
        }
        
        public static string IDS_SAVEAS_NEW_VER_DLG_TITLE {
            get {
                return ResourceManager.GetString("IDS_SAVEAS_NEW_VER_DLG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_SAVEAS_PDF_2010 {
            get {
                return ResourceManager.GetString("IDS_SAVEAS_PDF_2010", resourceCulture);
            }
        }
        
        public static string IDS_SAVEASCOPY_FAILED {
            get {
                return ResourceManager.GetString("IDS_SAVEASCOPY_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_SAVEASWITH_MULTIPLESHEETS {
            get {
                return ResourceManager.GetString("IDS_SAVEASWITH_MULTIPLESHEETS", resourceCulture);
            }
        }
        
        public static string IDS_SAVING {
            get {
                return ResourceManager.GetString("IDS_SAVING", resourceCulture);
            }
        }
        
        public static string IDS_SECURE_SEND {
            get {
                return ResourceManager.GetString("IDS_SECURE_SEND", resourceCulture);
            }
        }
        
        public static string IDS_SECURE_SEND_OFF {
            get {
                return ResourceManager.GetString("IDS_SECURE_SEND_OFF", resourceCulture);
            }
        }
        
        public static string IDS_SELECT {
            get {
                return ResourceManager.GetString("IDS_SELECT", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_CMD {
            get {
                return ResourceManager.GetString("IDS_SELECT_CMD", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_FILE {
            get {
                return ResourceManager.GetString("IDS_SELECT_FILE", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_FOLDER {
            get {
                return ResourceManager.GetString("IDS_SELECT_FOLDER", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_FOR_NEW_VER {
            get {
                return ResourceManager.GetString("IDS_SELECT_FOR_NEW_VER", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_OLE_SOURCE {
            get {
                return ResourceManager.GetString("IDS_SELECT_OLE_SOURCE", resourceCulture);
            }
        }
        
        public static string IDS_SELECTCONNECTIONMODE_CAPTION {
            get {
                return ResourceManager.GetString("IDS_SELECTCONNECTIONMODE_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_SELECTDATASOURCECAPTION {
            get {
                return ResourceManager.GetString("IDS_SELECTDATASOURCECAPTION", resourceCulture);
            }
        }
        
        public static string IDS_SELECTDOCUMENTFORNEWVERSION {
            get {
                return ResourceManager.GetString("IDS_SELECTDOCUMENTFORNEWVERSION", resourceCulture);
            }
        }
        
        public static string IDS_SELECTFILE_CMD {
            get {
                return ResourceManager.GetString("IDS_SELECTFILE_CMD", resourceCulture);
            }
        }
        
        public static string IDS_SELECTHEADERSOURCECAPTION {
            get {
                return ResourceManager.GetString("IDS_SELECTHEADERSOURCECAPTION", resourceCulture);
            }
        }
        
        public static string IDS_SELECTIONINDOCUMENT {
            get {
                return ResourceManager.GetString("IDS_SELECTIONINDOCUMENT", resourceCulture);
            }
        }
        
        public static string IDS_SENDLINK_DOCUMENTNOTUPLOADED {
            get {
                return ResourceManager.GetString("IDS_SENDLINK_DOCUMENTNOTUPLOADED", resourceCulture);
            }
        }
        
        public static string IDS_SERVER_FILING_REQUEST_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_SERVER_FILING_REQUEST_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_SERVER_NOT_REACHABLE {
            get {
                return ResourceManager.GetString("IDS_SERVER_NOT_REACHABLE", resourceCulture);
            }
        }
        
        public static string IDS_SERVER_UNREACHABLE {
            get {
                return ResourceManager.GetString("IDS_SERVER_UNREACHABLE", resourceCulture);
            }
        }
        
        public static string IDS_SHOULD_OPEN_READ_ONLY {
            get {
                return ResourceManager.GetString("IDS_SHOULD_OPEN_READ_ONLY", resourceCulture);
            }
        }
        
        public static string IDS_SIZE_1GB {
            get {
                return ResourceManager.GetString("IDS_SIZE_1GB", resourceCulture);
            }
        }
        
        public static string IDS_SMART_CAPTION {
            get {
                return ResourceManager.GetString("IDS_SMART_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_SMARTDOCUMENT_COMMENT {
            get {
                return ResourceManager.GetString("IDS_SMARTDOCUMENT_COMMENT", resourceCulture);
            }
        }
        
        public static string IDS_SUB_FILTER_ALL_RECENT_DOCS {
            get {
                return ResourceManager.GetString("IDS_SUB_FILTER_ALL_RECENT_DOCS", resourceCulture);
            }
        }
        
        public static string IDS_SUB_FILTER_MYCHECKEDOUT {
            get {
                return ResourceManager.GetString("IDS_SUB_FILTER_MYCHECKEDOUT", resourceCulture);
            }
        }
        
        public static string IDS_SUB_FILTER_MYMATTERS {
            get {
                return ResourceManager.GetString("IDS_SUB_FILTER_MYMATTERS", resourceCulture);
            }
        }
        
        public static string IDS_SWITCH_CONNECT_MODE {
            get {
                return ResourceManager.GetString("IDS_SWITCH_CONNECT_MODE", resourceCulture);
            }
        }
        
        public static string IDS_SYNC_CHECKIN_DOCCLOSEREMINDER {
            get {
                return ResourceManager.GetString("IDS_SYNC_CHECKIN_DOCCLOSEREMINDER", resourceCulture);
            }
        }
        
        public static string IDS_SYNC_CHECKIN_DOCCLOSEREMINDER_SINGLE {
            get {
                return ResourceManager.GetString("IDS_SYNC_CHECKIN_DOCCLOSEREMINDER_SINGLE", resourceCulture);
            }
        }
        
        public static string IDS_SYNC_CHECKIN_OPENOVERDUE {
            get {
                return ResourceManager.GetString("IDS_SYNC_CHECKIN_OPENOVERDUE", resourceCulture);
            }
        }
        
        public static string IDS_SYNC_CHECKIN_OPENOVERDUE_SINGLE {
            get {
                return ResourceManager.GetString("IDS_SYNC_CHECKIN_OPENOVERDUE_SINGLE", resourceCulture);
            }
        }
        
        public static string IDS_SYNC_CHECKIN_UNLOCKOVERDUE {
            get {
                return ResourceManager.GetString("IDS_SYNC_CHECKIN_UNLOCKOVERDUE", resourceCulture);
            }
        }
        
        public static string IDS_SYNC_CHECKIN_UNLOCKOVERDUE_SINGLE {
            get {
                return ResourceManager.GetString("IDS_SYNC_CHECKIN_UNLOCKOVERDUE_SINGLE", resourceCulture);
            }
        }
        
        public static string IDS_SYNC_CHECKIN_UPLOAD {
            get {
                return ResourceManager.GetString("IDS_SYNC_CHECKIN_UPLOAD", resourceCulture);
            }
        }
        
        public static string IDS_SYNC_CHECKIN_UPLOAD_SINGLE {
            get {
                return ResourceManager.GetString("IDS_SYNC_CHECKIN_UPLOAD_SINGLE", resourceCulture);
            }
        }
        
        public static string IDS_SYNCOFFLINE_NONE {
            get {
                return ResourceManager.GetString("IDS_SYNCOFFLINE_NONE", resourceCulture);
            }
        }
        
        public static string IDS_SYNCOFFLINE_WARNING {
            get {
                return ResourceManager.GetString("IDS_SYNCOFFLINE_WARNING", resourceCulture);
            }
        }
        
        public static string IDS_SYSMENU_REFRESH {
            get {
                return ResourceManager.GetString("IDS_SYSMENU_REFRESH", resourceCulture);
            }
        }
        
        public static string IDS_THIS_VERSION {
            get {
                return ResourceManager.GetString("IDS_THIS_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_TITLE_NEWVERSION {
            get {
                return ResourceManager.GetString("IDS_TITLE_NEWVERSION", resourceCulture);
            }
        }
        
        public static string IDS_TITLE_SELECT_FILE {
            get {
                return ResourceManager.GetString("IDS_TITLE_SELECT_FILE", resourceCulture);
            }
        }
        
        public static string IDS_UNDO_CHECKOUT_INUSE {
            get {
                return ResourceManager.GetString("IDS_UNDO_CHECKOUT_INUSE", resourceCulture);
            }
        }
        
        public static string IDS_UNDO_CHECKOUT_NON_EXIST {
            get {
                return ResourceManager.GetString("IDS_UNDO_CHECKOUT_NON_EXIST", resourceCulture);
            }
        }
        
        public static string IDS_UNDO_CHECKOUT_OTHERUSER {
            get {
                return ResourceManager.GetString("IDS_UNDO_CHECKOUT_OTHERUSER", resourceCulture);
            }
        }
        
        public static string IDS_UNKNOWN_INTEGRATED_APPLICATION {
            get {
                return ResourceManager.GetString("IDS_UNKNOWN_INTEGRATED_APPLICATION", resourceCulture);
            }
        }
        
        public static string IDS_UNKNOWN_SERVER_MSG {
            get {
                return ResourceManager.GetString("IDS_UNKNOWN_SERVER_MSG", resourceCulture);
            }
        }
        
        public static string IDS_UNLOCK {
            get {
                return ResourceManager.GetString("IDS_UNLOCK", resourceCulture);
            }
        }
        
        public static string IDS_UNTITLED {
            get {
                return ResourceManager.GetString("IDS_UNTITLED", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_FAILED {
            get {
                return ResourceManager.GetString("IDS_UPDATE_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_FILENAME {
            get {
                return ResourceManager.GetString("IDS_UPDATE_FILENAME", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_LINK_FAILED_FILECLOSED {
            get {
                return ResourceManager.GetString("IDS_UPDATE_LINK_FAILED_FILECLOSED", resourceCulture);
            }
        }
        
        public static string IDS_UPDATES_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_UPDATES_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_UPGRADE_CLASS_LINKS {
            get {
                return ResourceManager.GetString("IDS_UPGRADE_CLASS_LINKS", resourceCulture);
            }
        }
        
        public static string IDS_UPGRADE_LABEL {
            get {
                return ResourceManager.GetString("IDS_UPGRADE_LABEL", resourceCulture);
            }
        }
        
        public static string IDS_USE_BACKSPACE_OR_DELETE_KEY_TO_REMOVE_SELECTION {
            get {
                return ResourceManager.GetString("IDS_USE_BACKSPACE_OR_DELETE_KEY_TO_REMOVE_SELECTION", resourceCulture);
            }
        }
        
        public static string IDS_USE_LOCAL {
            get {
                return ResourceManager.GetString("IDS_USE_LOCAL", resourceCulture);
            }
        }
        
        public static string IDS_USER {
            get {
                return ResourceManager.GetString("IDS_USER", resourceCulture);
            }
        }
        
        public static string IDS_VERSION {
            get {
                return ResourceManager.GetString("IDS_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_VERSION_CREATED_FROM {
            get {
                return ResourceManager.GetString("IDS_VERSION_CREATED_FROM", resourceCulture);
            }
        }
        
        public static string IDS_VERSION_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_VERSION_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_VERSIONTYPE_DIFFERENT {
            get {
                return ResourceManager.GetString("IDS_VERSIONTYPE_DIFFERENT", resourceCulture);
            }
        }
        
        public static string IDS_WARNOFLATESTFORMAT {
            get {
                return ResourceManager.GetString("IDS_WARNOFLATESTFORMAT", resourceCulture);
            }
        }
        
        public static string IDS_WD_UPDATE_LINK_FAILED_FILEINUSE {
            get {
                return ResourceManager.GetString("IDS_WD_UPDATE_LINK_FAILED_FILEINUSE", resourceCulture);
            }
        }
        
        public static string IDS_WINDOW_TITLE {
            get {
                return ResourceManager.GetString("IDS_WINDOW_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_WORK_OFFLINE {
            get {
                return ResourceManager.GetString("IDS_WORK_OFFLINE", resourceCulture);
            }
        }
        
        public static string IDS_WORKAGENT {
            get {
                return ResourceManager.GetString("IDS_WORKAGENT", resourceCulture);
            }
        }
        
        public static string IDS_WORKAGENT_ATTENTION {
            get {
                return ResourceManager.GetString("IDS_WORKAGENT_ATTENTION", resourceCulture);
            }
        }
        
        public static string IDS_WORKAGENT_ATTENTIONS {
            get {
                return ResourceManager.GetString("IDS_WORKAGENT_ATTENTIONS", resourceCulture);
            }
        }
        
        public static string IDS_WORKBOOK {
            get {
                return ResourceManager.GetString("IDS_WORKBOOK", resourceCulture);
            }
        }
        
        public static string IDS_WORKSHEETIN {
            get {
                return ResourceManager.GetString("IDS_WORKSHEETIN", resourceCulture);
            }
        }
        
        public static string IDS_YES {
            get {
                return ResourceManager.GetString("IDS_YES", resourceCulture);
            }
        }
        
        public static string weldaVoLabel {
            get {
                return ResourceManager.GetString("weldaVoLabel", resourceCulture);
            }
        }
        
        public static string IN_ASCENDING {
            get {
                return ResourceManager.GetString("IN_ASCENDING", resourceCulture);
            }
        }
        
        public static string IN_DESCENDING {
            get {
                return ResourceManager.GetString("IN_DESCENDING", resourceCulture);
            }
        }
        
        public static string INDIVIDUAL {
            get {
                return ResourceManager.GetString("INDIVIDUAL", resourceCulture);
            }
        }
        
        public static string InProgress {
            get {
                return ResourceManager.GetString("InProgress", resourceCulture);
            }
        }
        
        public static string INSERT_FOOTER_MSG_OVERRIDE {
            get {
                return ResourceManager.GetString("INSERT_FOOTER_MSG_OVERRIDE", resourceCulture);
            }
        }
        
        public static string Interwoven_AboutWorkSiteIntegration {
            get {
                return ResourceManager.GetString("Interwoven_AboutWorkSiteIntegration", resourceCulture);
            }
        }
        
        public static string Interwoven_EditWorkSiteLinks {
            get {
                return ResourceManager.GetString("Interwoven_EditWorkSiteLinks", resourceCulture);
            }
        }
        
        public static string Interwoven_ImportLinks {
            get {
                return ResourceManager.GetString("Interwoven_ImportLinks", resourceCulture);
            }
        }
        
        public static string Interwoven_Insert_WorkSite {
            get {
                return ResourceManager.GetString("Interwoven_Insert_WorkSite", resourceCulture);
            }
        }
        
        public static string Interwoven_Insert_WorkSiteObject {
            get {
                return ResourceManager.GetString("Interwoven_Insert_WorkSiteObject", resourceCulture);
            }
        }
        
        public static string Interwoven_InsertLinkAsIcon {
            get {
                return ResourceManager.GetString("Interwoven_InsertLinkAsIcon", resourceCulture);
            }
        }
        
        public static string Interwoven_LoginWorkSite {
            get {
                return ResourceManager.GetString("Interwoven_LoginWorkSite", resourceCulture);
            }
        }
        
        public static string Interwoven_ReplaceLinks {
            get {
                return ResourceManager.GetString("Interwoven_ReplaceLinks", resourceCulture);
            }
        }
        
        public static string Interwoven_SearchWorkspace {
            get {
                return ResourceManager.GetString("Interwoven_SearchWorkspace", resourceCulture);
            }
        }
        
        public static string Interwoven_SendWorkSiteLink {
            get {
                return ResourceManager.GetString("Interwoven_SendWorkSiteLink", resourceCulture);
            }
        }
        
        public static string Interwoven_SwitchtoActiveMode {
            get {
                return ResourceManager.GetString("Interwoven_SwitchtoActiveMode", resourceCulture);
            }
        }
        
        public static string Interwoven_SwitchtoPassiveMode {
            get {
                return ResourceManager.GetString("Interwoven_SwitchtoPassiveMode", resourceCulture);
            }
        }
        
        public static string Interwoven_Sync {
            get {
                return ResourceManager.GetString("Interwoven_Sync", resourceCulture);
            }
        }
        
        public static string Interwoven_ViewOfflineDetails {
            get {
                return ResourceManager.GetString("Interwoven_ViewOfflineDetails", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSite_RegisterServer {
            get {
                return ResourceManager.GetString("Interwoven_WorkSite_RegisterServer", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteCombineDocuments {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteCombineDocuments", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteCombinePresentations {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteCombinePresentations", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteCompareDocuments {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteCompareDocuments", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteCompareMergeDocuments {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteCompareMergeDocuments", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteCompareMergePresentations {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteCompareMergePresentations", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteComparePresentations {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteComparePresentations", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteEditProfile {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteEditProfile", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteFile {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteFile", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteHelp {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteHelp", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteInsertFooter {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteInsertFooter", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteInsertLink {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteInsertLink", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteLocalOpen {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteLocalOpen", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteLocalSaveAs {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteLocalSaveAs", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteMailMerge {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteMailMerge", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteOpen {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteOpen", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteOptions {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteOptions", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSitePicture {
            get {
                return ResourceManager.GetString("Interwoven_WorkSitePicture", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteProject {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteProject", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteSave {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteSave", resourceCulture);
            }
        }
        
        public static string Interwoven_WorkSiteVersions {
            get {
                return ResourceManager.GetString("Interwoven_WorkSiteVersions", resourceCulture);
            }
        }
        
        public static string Interwoven_WSOpen {
            get {
                return ResourceManager.GetString("Interwoven_WSOpen", resourceCulture);
            }
        }
        
        public static string Interwoven_WSProfile {
            get {
                return ResourceManager.GetString("Interwoven_WSProfile", resourceCulture);
            }
        }
        
        public static string Interwoven_WSSave {
            get {
                return ResourceManager.GetString("Interwoven_WSSave", resourceCulture);
            }
        }
        
        public static string Interwoven_WSSendLink {
            get {
                return ResourceManager.GetString("Interwoven_WSSendLink", resourceCulture);
            }
        }
        
        public static string Interwoven_WSSync {
            get {
                return ResourceManager.GetString("Interwoven_WSSync", resourceCulture);
            }
        }
        
        public static string InvalidFilingLocation {
            get {
                return ResourceManager.GetString("InvalidFilingLocation", resourceCulture);
            }
        }
        
        public static string InvalidFilingLocation2 {
            get {
                return ResourceManager.GetString("InvalidFilingLocation2", resourceCulture);
            }
        }
        
        public static string InvalidFilingLocation3 {
            get {
                return ResourceManager.GetString("InvalidFilingLocation3", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_BUTTONINSTALL {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_BUTTONINSTALL", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_BUTTONINSTALL2 {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_BUTTONINSTALL2", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_LABELINFO {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_LABELINFO", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_UPDATEAVAILABLE {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_UPDATEAVAILABLE", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_UPDATECOUNTDOWN_DAYS {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_UPDATECOUNTDOWN_DAYS", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_UPDATECOUNTDOWN_HOURS {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLINSTALLUPDATE_UPDATECOUNTDOWN_HOURS", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_BUTTONUPDATE_DOWNLOADINSTANLL {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_BUTTONUPDATE_DOWNLOADINSTANLL", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_BUTTONUPDATE_INSTALL {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_BUTTONUPDATE_INSTALL", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_LABELDISMISS {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_LABELDISMISS", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_LABELUPDATE {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_LABELUPDATE", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_LABLEINFO {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_LABLEINFO", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_LINKLABLEUPDATESETTINGS {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_LINKLABLEUPDATESETTINGS", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_UPDATECOUNTDOWN_DAYS {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_UPDATECOUNTDOWN_DAYS", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_UPDATECOUNTDOWN_HOURS {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZABLEUSERCONTROLUPDATEAVAILABLE_UPDATECOUNTDOWN_HOURS", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_LABELAUTOMATICALLYDOWNLOADINSTALL {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_LABELAUTOMATICALLYDOWNLOADINSTALL", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_LABELTITLE {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_LABELTITLE", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_LABELVERSION {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_LABELVERSION", resourceCulture);
            }
        }
    }
}
