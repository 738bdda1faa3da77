namespace weldaVo.Common.Properties {
    public partial class LocalizableResources {
        public static string ERROR_LONG_PATH_NAME {
            get {
                return ResourceManager.GetString("ERROR_LONG_PATH_NAME", resourceCulture);
            }
        }
        public static string ERROR_MAILMERGE {
            get {
                return ResourceManager.GetString("ERROR_MAILMERGE", resourceCulture);
            }
        }
        public static string ERROR_MAILMERGESOURCE {
            get {
                return ResourceManager.GetString("ERROR_MAILMERGESOURCE", resourceCulture);
            }
        }
        public static string ERROR_MISSING_CMD_DEFINITION {
            get {
                return ResourceManager.GetString("ERROR_MISSING_CMD_DEFINITION", resourceCulture);
            }
        }
        public static string ERROR_MOVETOECHO {
            get {
                return ResourceManager.GetString("ERROR_MOVETOECHO", resourceCulture);
            }
        }
        public static string ERROR_NEWVERSIONEDITING {
            get {
                return ResourceManager.GetString("ERROR_NEWVERSIONEDITING", resourceCulture);
            }
        }
        public static string ERROR_ODMASETTINGS {
            get {
                return ResourceManager.GetString("ERROR_ODMASETTINGS", resourceCulture);
            }
        }
        public static string ERROR_OFFICEACTION {
            get {
                return ResourceManager.GetString("ERROR_OFFICEACTION", resourceCulture);
            }
        }
        public static string ERROR_OFFLINEUPLOAD {
            get {
                return ResourceManager.GetString("ERROR_OFFLINEUPLOAD", resourceCulture);
            }
        }
        public static string ERROR_OPENLINK {
            get {
                return ResourceManager.GetString("ERROR_OPENLINK", resourceCulture);
            }
        }
        public static string ERROR_PATCH_CONTENT_TYPE {
            get {
                return ResourceManager.GetString("ERROR_PATCH_CONTENT_TYPE", resourceCulture);
            }
        }
        public static string ERROR_PREDICTLINK {
            get {
                return ResourceManager.GetString("ERROR_PREDICTLINK", resourceCulture);
            }
        }
        public static string ERROR_PROFILEINFOBAR {
            get {
                return ResourceManager.GetString("ERROR_PROFILEINFOBAR", resourceCulture);
            }
        }
        public static string ERROR_REFRESHOBJECT {
            get {
                return ResourceManager.GetString("ERROR_REFRESHOBJECT", resourceCulture);
            }
        }
        public static string ERROR_REGISTERSERVERS {
            get {
                return ResourceManager.GetString("ERROR_REGISTERSERVERS", resourceCulture);
            }
        }
        public static string ERROR_SAVEASNEWDOCUMENT {
            get {
                return ResourceManager.GetString("ERROR_SAVEASNEWDOCUMENT", resourceCulture);
            }
        }
        public static string ERROR_SAVEASNEWVERSION_PORTABLE {
            get {
                return ResourceManager.GetString("ERROR_SAVEASNEWVERSION_PORTABLE", resourceCulture);
            }
        }
        public static string ERROR_SAVEASNEWVERSION_UNLOADED {
            get {
                return ResourceManager.GetString("ERROR_SAVEASNEWVERSION_UNLOADED", resourceCulture);
            }
        }
        public static string ERROR_SAVENEWDOCASNEWVERSION {
            get {
                return ResourceManager.GetString("ERROR_SAVENEWDOCASNEWVERSION", resourceCulture);
            }
        }
        public static string ERROR_SAVEOPTION {
            get {
                return ResourceManager.GetString("ERROR_SAVEOPTION", resourceCulture);
            }
        }
        public static string ERROR_SAVETOWORKSITE {
            get {
                return ResourceManager.GetString("ERROR_SAVETOWORKSITE", resourceCulture);
            }
        }
        public static string ERROR_SELECT_OLE_SOURCE {
            get {
                return ResourceManager.GetString("ERROR_SELECT_OLE_SOURCE", resourceCulture);
            }
        }
        public static string ERROR_SELECTDESTINATIONOBJECT {
            get {
                return ResourceManager.GetString("ERROR_SELECTDESTINATIONOBJECT", resourceCulture);
            }
        }
        public static string ERROR_SELECTHYPERLINK {
            get {
                return ResourceManager.GetString("ERROR_SELECTHYPERLINK", resourceCulture);
            }
        }
        public static string ERROR_SELECTINSERTFILE {
            get {
                return ResourceManager.GetString("ERROR_SELECTINSERTFILE", resourceCulture);
            }
        }
        public static string ERROR_SELECTOPENLINK {
            get {
                return ResourceManager.GetString("ERROR_SELECTOPENLINK", resourceCulture);
            }
        }
        public static string ERROR_SELECTREPLACELINK {
            get {
                return ResourceManager.GetString("ERROR_SELECTREPLACELINK", resourceCulture);
            }
        }
        public static string ERROR_SESSIONCONNECTDISCONNECT {
            get {
                return ResourceManager.GetString("ERROR_SESSIONCONNECTDISCONNECT", resourceCulture);
            }
        }
        public static string ERROR_SETCONTEXTITEM {
            get {
                return ResourceManager.GetString("ERROR_SETCONTEXTITEM", resourceCulture);
            }
        }
        public static string ERROR_UPDATE_LINK {
            get {
                return ResourceManager.GetString("ERROR_UPDATE_LINK", resourceCulture);
            }
        }
        public static string ERROR_UPDATE_LINKS {
            get {
                return ResourceManager.GetString("ERROR_UPDATE_LINKS", resourceCulture);
            }
        }
        public static string ERROR_UPDATE_TASKPANE {
            get {
                return ResourceManager.GetString("ERROR_UPDATE_TASKPANE", resourceCulture);
            }
        }
        public static string ERROR_UPDATELINKS {
            get {
                return ResourceManager.GetString("ERROR_UPDATELINKS", resourceCulture);
            }
        }
        public static string ERROR_UPDATETYPEMAPOPTIONS {
            get {
                return ResourceManager.GetString("ERROR_UPDATETYPEMAPOPTIONS", resourceCulture);
            }
        }
        public static string ERROR_UPGRADE_DOCUMENT {
            get {
                return ResourceManager.GetString("ERROR_UPGRADE_DOCUMENT", resourceCulture);
            }
        }
        public static string ERROR_VERSIONLINK {
            get {
                return ResourceManager.GetString("ERROR_VERSIONLINK", resourceCulture);
            }
        }
        public static string ERROR_VERSIONPROPERTY {
            get {
                return ResourceManager.GetString("ERROR_VERSIONPROPERTY", resourceCulture);
            }
        }
        public static string ERROR_WD_UPDATELINK {
            get {
                return ResourceManager.GetString("ERROR_WD_UPDATELINK", resourceCulture);
            }
        }
        public static string ERROR_WORDASEMAILEDITOR {
            get {
                return ResourceManager.GetString("ERROR_WORDASEMAILEDITOR", resourceCulture);
            }
        }
        public static string ERROR_WORKSITEACTION {
            get {
                return ResourceManager.GetString("ERROR_WORKSITEACTION", resourceCulture);
            }
        }
        public static string ERROR_WORKSITEDOCOPEN {
            get {
                return ResourceManager.GetString("ERROR_WORKSITEDOCOPEN", resourceCulture);
            }
        }
        public static string ERROR_WRITELINK {
            get {
                return ResourceManager.GetString("ERROR_WRITELINK", resourceCulture);
            }
        }
        public static string ERROR_WSBUTTONACTION {
            get {
                return ResourceManager.GetString("ERROR_WSBUTTONACTION", resourceCulture);
            }
        }
        public static string EXT_FILE {
            get {
                return ResourceManager.GetString("EXT_FILE", resourceCulture);
            }
        }
        public static string FILE_SAVE {
            get {
                return ResourceManager.GetString("FILE_SAVE", resourceCulture);
            }
        }
        public static string FileAndDeleteTooltip {
            get {
                return ResourceManager.GetString("FileAndDeleteTooltip", resourceCulture);
            }
        }
        public static string FileAsPrivateTooltip {
            get {
                return ResourceManager.GetString("FileAsPrivateTooltip", resourceCulture);
            }
        }
        public static string FileButtonText {
            get {
                return ResourceManager.GetString("FileButtonText", resourceCulture);
            }
        }
        public static string FILECLOSE_CANNOT_CHECKIN {
            get {
                return ResourceManager.GetString("FILECLOSE_CANNOT_CHECKIN", resourceCulture);
            }
        }
        public static string FILECLOSE_FILEINUSE {
            get {
                return ResourceManager.GetString("FILECLOSE_FILEINUSE", resourceCulture);
            }
        }
        public static string FILECLOSE_NO_CONNECTION {
            get {
                return ResourceManager.GetString("FILECLOSE_NO_CONNECTION", resourceCulture);
            }
        }
        public static string FILENAME {
            get {
                return ResourceManager.GetString("FILENAME", resourceCulture);
            }
        }
        public static string FileToMultipleLocations {
            get {
                return ResourceManager.GetString("FileToMultipleLocations", resourceCulture);
            }
        }
        public static string FileToMultipleMenuText {
            get {
                return ResourceManager.GetString("FileToMultipleMenuText", resourceCulture);
            }
        }
        public static string FilingDetailsNotAvailable {
            get {
                return ResourceManager.GetString("FilingDetailsNotAvailable", resourceCulture);
            }
        }
        public static string FilingDetailsServerNotAvailable {
            get {
                return ResourceManager.GetString("FilingDetailsServerNotAvailable", resourceCulture);
            }
        }
        public static string FilingEmails {
            get {
                return ResourceManager.GetString("FilingEmails", resourceCulture);
            }
        }
        public static string FilingLocationPath {
            get {
                return ResourceManager.GetString("FilingLocationPath", resourceCulture);
            }
        }
        public static string FilingLocationsLabel {
            get {
                return ResourceManager.GetString("FilingLocationsLabel", resourceCulture);
            }
        }
        public static string FilingProgressTitle {
            get {
                return ResourceManager.GetString("FilingProgressTitle", resourceCulture);
            }
        }
        public static string FilingStatus_Error {
            get {
                return ResourceManager.GetString("FilingStatus_Error", resourceCulture);
            }
        }
        public static string FilingStatus_Filed {
            get {
                return ResourceManager.GetString("FilingStatus_Filed", resourceCulture);
            }
        }
        public static string FilingStatus_NotFiled {
            get {
                return ResourceManager.GetString("FilingStatus_NotFiled", resourceCulture);
            }
        }
        public static string FilingStatus_Queued {
            get {
                return ResourceManager.GetString("FilingStatus_Queued", resourceCulture);
            }
        }
        public static string FILTER_ALL_LIBRARIES {
            get {
                return ResourceManager.GetString("FILTER_ALL_LIBRARIES", resourceCulture);
            }
        }
        public static string FILTER_ALL_PICTURES {
            get {
                return ResourceManager.GetString("FILTER_ALL_PICTURES", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_ACTIVITY {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_ACTIVITY", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_ACTIVITY_DATE {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_ACTIVITY_DATE", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_CHECKED_OUT {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_CHECKED_OUT", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_COMMENTS {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_COMMENTS", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_CREATE_DATE {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_CREATE_DATE", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_CUSTOM1_DESCRIPTION {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_CUSTOM1_DESCRIPTION", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_CUSTOM2_DESCRIPTION {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_CUSTOM2_DESCRIPTION", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_CUSTOM21_DESCRIPTION {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_CUSTOM21_DESCRIPTION", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_CUSTOM22_DESCRIPTION {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_CUSTOM22_DESCRIPTION", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_CUSTOM23_DESCRIPTION {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_CUSTOM23_DESCRIPTION", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_CUSTOM24_DESCRIPTION {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_CUSTOM24_DESCRIPTION", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_DATE {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_DATE", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_DECLARED {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_DECLARED", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_DOC_NUMBER {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_DOC_NUMBER", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_EDIT_DATE {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_EDIT_DATE", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_ISEXTERNAL {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_ISEXTERNAL", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_MY_MATTERS {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_MY_MATTERS", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_OWNER_DDESCRIPTION {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_OWNER_DDESCRIPTION", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_RECEIVED_DATE {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_RECEIVED_DATE", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_SENT_DATE {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_SENT_DATE", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_SUBCLASS {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_SUBCLASS", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_TYPE {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_TYPE", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_VERSION {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_VERSION", resourceCulture);
            }
        }
        public static string FILTER_DEFAULT_NAME_WORKSPACEID {
            get {
                return ResourceManager.GetString("FILTER_DEFAULT_NAME_WORKSPACEID", resourceCulture);
            }
        }
        public static string FILTER_FILTER_ITEM_COPIED {
            get {
                return ResourceManager.GetString("FILTER_FILTER_ITEM_COPIED", resourceCulture);
            }
        }
        public static string FILTER_FILTER_ITEM_DOWNLOADED {
            get {
                return ResourceManager.GetString("FILTER_FILTER_ITEM_DOWNLOADED", resourceCulture);
            }
        }
        public static string FILTER_FILTER_ITEM_EDITED {
            get {
                return ResourceManager.GetString("FILTER_FILTER_ITEM_EDITED", resourceCulture);
            }
        }
        public static string FILTER_FILTER_ITEM_EMAILED {
            get {
                return ResourceManager.GetString("FILTER_FILTER_ITEM_EMAILED", resourceCulture);
            }
        }
        public static string FILTER_FILTER_ITEM_NEW_VERSION {
            get {
                return ResourceManager.GetString("FILTER_FILTER_ITEM_NEW_VERSION", resourceCulture);
            }
        }
        public static string FILTER_FILTER_ITEM_PRINTED {
            get {
                return ResourceManager.GetString("FILTER_FILTER_ITEM_PRINTED", resourceCulture);
            }
        }
        public static string FILTER_FILTER_ITEM_VIEWED {
            get {
                return ResourceManager.GetString("FILTER_FILTER_ITEM_VIEWED", resourceCulture);
            }
        }
        public static string FILTER_ITEM_DATE_RANGE {
            get {
                return ResourceManager.GetString("FILTER_ITEM_DATE_RANGE", resourceCulture);
            }
        }
        public static string FILTER_ITEM_FIND {
            get {
                return ResourceManager.GetString("FILTER_ITEM_FIND", resourceCulture);
            }
        }
        public static string FILTER_ITEM_LAST_30_DAYS {
            get {
                return ResourceManager.GetString("FILTER_ITEM_LAST_30_DAYS", resourceCulture);
            }
        }
        public static string FILTER_ITEM_LAST_6_MONTHS {
            get {
                return ResourceManager.GetString("FILTER_ITEM_LAST_6_MONTHS", resourceCulture);
            }
        }
        public static string FILTER_ITEM_LAST_7_DAYS {
            get {
                return ResourceManager.GetString("FILTER_ITEM_LAST_7_DAYS", resourceCulture);
            }
        }
        public static string FILTER_ITEM_PAST_30_DAYS {
            get {
                return ResourceManager.GetString("FILTER_ITEM_PAST_30_DAYS", resourceCulture);
            }
        }
        public static string FILTER_ITEM_SELECT_ALL {
            get {
                return ResourceManager.GetString("FILTER_ITEM_SELECT_ALL", resourceCulture);
            }
        }
        public static string FILTER_ITEM_TODAY {
            get {
                return ResourceManager.GetString("FILTER_ITEM_TODAY", resourceCulture);
            }
        }
        public static string FILTER_ITEM_YESTERDAY {
            get {
                return ResourceManager.GetString("FILTER_ITEM_YESTERDAY", resourceCulture);
            }
        }
        public static string FILTER_LABEL_FILTER_COMMAND_RESET {
            get {
                return ResourceManager.GetString("FILTER_LABEL_FILTER_COMMAND_RESET", resourceCulture);
            }
        }
        public static string FILTER_LABEL_FILTER_HEADER {
            get {
                return ResourceManager.GetString("FILTER_LABEL_FILTER_HEADER", resourceCulture);
            }
        }
        public static string FILTER_LABEL_FILTER_NAME {
            get {
                return ResourceManager.GetString("FILTER_LABEL_FILTER_NAME", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_BMP {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_BMP", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_EMF {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_EMF", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_EMZ {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_EMZ", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_EPS {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_EPS", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_GIF {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_GIF", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_JPEG {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_JPEG", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_PCZ {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_PCZ", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_PICT {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_PICT", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_PNG {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_PNG", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_SVG {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_SVG", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_TIF {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_TIF", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_WMF {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_WMF", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_WMZ {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_WMZ", resourceCulture);
            }
        }
        public static string FILTER_PICTURE_WPG {
            get {
                return ResourceManager.GetString("FILTER_PICTURE_WPG", resourceCulture);
            }
        }
        public static string FILTER_VISIO_ALL_PICTURES {
            get {
                return ResourceManager.GetString("FILTER_VISIO_ALL_PICTURES", resourceCulture);
            }
        }
        public static string FINAL_EDIT_ANYWAY {
            get {
                return ResourceManager.GetString("FINAL_EDIT_ANYWAY", resourceCulture);
            }
        }
        public static string Find {
            get {
                return ResourceManager.GetString("Find", resourceCulture);
            }
        }
        public static string First {
            get {
                return ResourceManager.GetString("First", resourceCulture);
            }
        }
        public static string FolderAccessError {
            get {
                return ResourceManager.GetString("FolderAccessError", resourceCulture);
            }
        }
        public static string FolderLabel {
            get {
                return ResourceManager.GetString("FolderLabel", resourceCulture);
            }
        }
        public static string FolderPermissionWarningMessage {
            get {
                return ResourceManager.GetString("FolderPermissionWarningMessage", resourceCulture);
            }
        }
        public static string Forward {
            get {
                return ResourceManager.GetString("Forward", resourceCulture);
            }
        }
        public static string GIF_FILTER {
            get {
                return ResourceManager.GetString("GIF_FILTER", resourceCulture);
            }
        }
        public static string GotoFolderUserNotResolved {
            get {
                return ResourceManager.GetString("GotoFolderUserNotResolved", resourceCulture);
            }
        }
        public static string GROUP {
            get {
                return ResourceManager.GetString("GROUP", resourceCulture);
            }
        }
        public static string GROUP_USER_LIST_TITLE {
            get {
                return ResourceManager.GetString("GROUP_USER_LIST_TITLE", resourceCulture);
            }
        }
        public static string HISTORY_COMMENT_NEW_DOC {
            get {
                return ResourceManager.GetString("HISTORY_COMMENT_NEW_DOC", resourceCulture);
            }
        }
        public static string HISTORY_COMMENT_ORIG_DOC {
            get {
                return ResourceManager.GetString("HISTORY_COMMENT_ORIG_DOC", resourceCulture);
            }
        }
        public static string I_CONNECT_SERVERINFO {
            get {
                return ResourceManager.GetString("I_CONNECT_SERVERINFO", resourceCulture);
            }
        }
        public static string I_CONNECT_SERVERINFO2 {
            get {
                return ResourceManager.GetString("I_CONNECT_SERVERINFO2", resourceCulture);
            }
        }
        public static string I_LATEST_CHECKEDOUT_BY_ME_MISSING {
            get {
                return ResourceManager.GetString("I_LATEST_CHECKEDOUT_BY_ME_MISSING", resourceCulture);
            }
        }
        public static string I_OP_COMPARE_FILE {
            get {
                return ResourceManager.GetString("I_OP_COMPARE_FILE", resourceCulture);
            }
        }
        public static string I_OP_INSERT_FILE {
            get {
                return ResourceManager.GetString("I_OP_INSERT_FILE", resourceCulture);
            }
        }
        public static string I_OP_INSERT_PICTURE {
            get {
                return ResourceManager.GetString("I_OP_INSERT_PICTURE", resourceCulture);
            }
        }
        public static string IDB_FILE_NOT_EXIST {
            get {
                return ResourceManager.GetString("IDB_FILE_NOT_EXIST", resourceCulture);
            }
        }
        public static string IDB_MM_MAINDOC {
            get {
                return ResourceManager.GetString("IDB_MM_MAINDOC", resourceCulture);
            }
        }
        public static string IDB_READ_ONLY {
            get {
                return ResourceManager.GetString("IDB_READ_ONLY", resourceCulture);
            }
        }
        public static string IDB_SAVE_OFFLINE {
            get {
                return ResourceManager.GetString("IDB_SAVE_OFFLINE", resourceCulture);
            }
        }
        public static string IDB_UNSUPPORTED_INTERFACE {
            get {
                return ResourceManager.GetString("IDB_UNSUPPORTED_INTERFACE", resourceCulture);
            }
        }
        public static string IDS_A_DOCUMENT_TYPE {
            get {
                return ResourceManager.GetString("IDS_A_DOCUMENT_TYPE", resourceCulture);
            }
        }
        public static string IDS_ABORT {
            get {
                return ResourceManager.GetString("IDS_ABORT", resourceCulture);
            }
        }
        public static string IDS_ABOUT_TITLE_INTEGRATION {
            get {
                return ResourceManager.GetString("IDS_ABOUT_TITLE_INTEGRATION", resourceCulture);
            }
        }
        public static string IDS_ACTION_SAVE {
            get {
                return ResourceManager.GetString("IDS_ACTION_SAVE", resourceCulture);
            }
        }
        public static string IDS_ACTION_SAVE_NEW_VERSION {
            get {
                return ResourceManager.GetString("IDS_ACTION_SAVE_NEW_VERSION", resourceCulture);
            }
        }
        public static string IDS_ACTIVEMODE {
            get {
                return ResourceManager.GetString("IDS_ACTIVEMODE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITIES_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITIES_DIALOG_TITLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKIN_COMPLETE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKIN_COMPLETE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKIN_COMPLETE_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKIN_COMPLETE_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKIN_FAILED {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKIN_FAILED", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKIN_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKIN_FAILED_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKIN_REQUEST {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKIN_REQUEST", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKIN_REQUEST_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKIN_REQUEST_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKOUT_COMPLETE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKOUT_COMPLETE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKOUT_COMPLETE_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKOUT_COMPLETE_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKOUT_FAILED {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKOUT_FAILED", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKOUT_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKOUT_FAILED_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKOUT_REQUEST {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKOUT_REQUEST", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_CHECKOUT_REQUEST_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_CHECKOUT_REQUEST_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DEFAULT_DOWNLOAD_COMPLETE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DEFAULT_DOWNLOAD_COMPLETE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DEFAULT_DOWNLOAD_COMPLETE_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DEFAULT_DOWNLOAD_COMPLETE_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DEFAULT_DOWNLOAD_FAILED {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DEFAULT_DOWNLOAD_FAILED", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DEFAULT_DOWNLOAD_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DEFAULT_DOWNLOAD_FAILED_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DEFAULT_DOWNLOAD_REQUEST {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DEFAULT_DOWNLOAD_REQUEST", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DEFAULT_DOWNLOAD_REQUEST_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DEFAULT_DOWNLOAD_REQUEST_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DOWNLOAD_COMPLETE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DOWNLOAD_COMPLETE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DOWNLOAD_COMPLETE_SINGLE {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DOWNLOAD_COMPLETE_SINGLE", resourceCulture);
            }
        }
        public static string IDS_ACTIVITY_DOWNLOAD_FAILED {
            get {
                return ResourceManager.GetString("IDS_ACTIVITY_DOWNLOAD_FAILED", resourceCulture);
            }
        }
    }
}
