namespace weldaVo.Common.Properties {
    public partial class LocalizableResources {
        
        public static string CONFLICTREASON_UNLOCK_OTHERUSER {
            get {
                return ResourceManager.GetString("CONFLICTREASON_UNLOCK_OTHERUSER", resourceCulture);
            }
        }
        
        public static string CONFLICTREASON_UNLOCK_REMOTE {
            get {
                return ResourceManager.GetString("CONFLICTREASON_UNLOCK_REMOTE", resourceCulture);
            }
        }
        
        public static string CONFLICTREASON_UNLOCK_UNLOCK {
            get {
                return ResourceManager.GetString("CONFLICTREASON_UNLOCK_UNLOCK", resourceCulture);
            }
        }
        
        public static string CONNECT_TO_SERVER_SEMI_COLUMN {
            get {
                return ResourceManager.GetString("CONNECT_TO_SERVER_SEMI_COLUMN", resourceCulture);
            }
        }
        
        public static string CONST_PRF_FILE {
            get {
                return ResourceManager.GetString("CONST_PRF_FILE", resourceCulture);
            }
        }
        
        public static string ContactSystemAdmin {
            get {
                return ResourceManager.GetString("ContactSystemAdmin", resourceCulture);
            }
        }
        
        public static string CONTROLLABEL_DATEEDITEDBYLASTUSER {
            get {
                return ResourceManager.GetString("CONTROLLABEL_DATEEDITEDBYLASTUSER", resourceCulture);
            }
        }
        
        public static string COPY_LINK {
            get {
                return ResourceManager.GetString("COPY_LINK", resourceCulture);
            }
        }
        
        public static string COPY_LINK_READONLY {
            get {
                return ResourceManager.GetString("COPY_LINK_READONLY", resourceCulture);
            }
        }
        
        public static string CREATE {
            get {
                return ResourceManager.GetString("CREATE", resourceCulture);
            }
        }
        
        public static string CTL_COMPARE_MERGE_FILE_CAPTION {
            get {
                return ResourceManager.GetString("CTL_COMPARE_MERGE_FILE_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_COMPARE_MERGE_PPT_CAPTION {
            get {
                return ResourceManager.GetString("CTL_COMPARE_MERGE_PPT_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_EDITPROFILE_CAPTION {
            get {
                return ResourceManager.GetString("CTL_EDITPROFILE_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_IMPORT_LINKS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_IMPORT_LINKS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_INSERTWORKSITE_CAPTION {
            get {
                return ResourceManager.GetString("CTL_INSERTWORKSITE_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_INSERTWORKSITE_FILE {
            get {
                return ResourceManager.GetString("CTL_INSERTWORKSITE_FILE", resourceCulture);
            }
        }
        
        public static string CTL_INSERTWORKSITELINK_CAPTION {
            get {
                return ResourceManager.GetString("CTL_INSERTWORKSITELINK_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_INSERTWORKSITELINKASICON_CAPTION {
            get {
                return ResourceManager.GetString("CTL_INSERTWORKSITELINKASICON_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_LOCALOPEN_CAPTION {
            get {
                return ResourceManager.GetString("CTL_LOCALOPEN_CAPTION", resourceCulture);
            }
        }

        public static string CTL_LOCALSAVEAS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_LOCALSAVEAS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_OFFLINEACCESS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_OFFLINEACCESS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_REPLACELINKS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_REPLACELINKS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_SEND_WORKSITE_LINK_CAPTION {
            get {
                return ResourceManager.GetString("CTL_SEND_WORKSITE_LINK_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_UNLOCK_CAPTION {
            get {
                return ResourceManager.GetString("CTL_UNLOCK_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_UNLOCK_CAPTION1 {
            get {
                return ResourceManager.GetString("CTL_UNLOCK_CAPTION1", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_ABOUT_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_ABOUT_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_ADVANCED_SEARCH_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_ADVANCED_SEARCH_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_ADVANCED_SEARCH_TOOLTIP {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_ADVANCED_SEARCH_TOOLTIP", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_FILE_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_FILE_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_FOOTER_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_FOOTER_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_FULLSYNC_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_FULLSYNC_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_HELP_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_HELP_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_LINKS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_LINKS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_LOGIN_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_LOGIN_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_LOGOFF_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_LOGOFF_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_MAILMERGE_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_MAILMERGE_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_MANAGE_WORKSPACES_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_MANAGE_WORKSPACES_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_OFFLINESETTINGS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_OFFLINESETTINGS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_OPEN_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_OPEN_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_OPTIONS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_OPTIONS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_PICTURE_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_PICTURE_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_REGISTER_UNREGISTER_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_REGISTER_UNREGISTER_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_SAVEAS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_SAVEAS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_SWITCH_CONNECT_MODE_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_SWITCH_CONNECT_MODE_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_SYNC_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_SYNC_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_VERSIONS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_VERSIONS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTL_WORKSITE_VIEWOFFLINEDETAILS_CAPTION {
            get {
                return ResourceManager.GetString("CTL_WORKSITE_VIEWOFFLINEDETAILS_CAPTION", resourceCulture);
            }
        }
        
        public static string CTRL_LOGIN {
            get {
                return ResourceManager.GetString("CTRL_LOGIN", resourceCulture);
            }
        }
        
        public static string CTRL_LOGOFF {
            get {
                return ResourceManager.GetString("CTRL_LOGOFF", resourceCulture);
            }
        }
        
        public static string CustomerID {
            get {
                return ResourceManager.GetString("CustomerID", resourceCulture);
            }
        }
        
        public static string DATABASE {
            get {
                return ResourceManager.GetString("DATABASE", resourceCulture);
            }
        }
        
        public static string DatabaseLabel {
            get {
                return ResourceManager.GetString("DatabaseLabel", resourceCulture);
            }
        }
        
        public static string DatabasesLabel {
            get {
                return ResourceManager.GetString("DatabasesLabel", resourceCulture);
            }
        }
        
        public static string DAY_FROM_NOW {
            get {
                return ResourceManager.GetString("DAY_FROM_NOW", resourceCulture);
            }
        }

        public static string DAYS_FROM_NOW {
            get {
                return ResourceManager.GetString("DAYS_FROM_NOW", resourceCulture);
            }
        }

        public static string DefaultEmailFolderNotFound {
            get {
                return ResourceManager.GetString("DefaultEmailFolderNotFound", resourceCulture);
            }
        }

        public static string DefaultSecurity {
            get {
                return ResourceManager.GetString("DefaultSecurity", resourceCulture);
            }
        }


        public static string DefaultSecurityInherit {
            get {
                return ResourceManager.GetString("DefaultSecurityInherit", resourceCulture);
            }
        }

        public static string DefaultSecurityPrivate {
            get {
                return ResourceManager.GetString("DefaultSecurityPrivate", resourceCulture);
            }
        }

        public static string DefaultSecurityPublic {
            get {
                return ResourceManager.GetString("DefaultSecurityPublic", resourceCulture);
            }
        }

        public static string DefaultSecurityView {
            get {
                return ResourceManager.GetString("DefaultSecurityView", resourceCulture);
            }
        }

        public static string DeleteLinkUserNotResolved {
            get {
                return ResourceManager.GetString("DeleteLinkUserNotResolved", resourceCulture);
            }
        }
        
        public static string DESCRIPTION {
            get {
                return ResourceManager.GetString("DESCRIPTION", resourceCulture);
            }
        }
        
        public static string DESCRIPTION_EDITLINKSTOFILES {
            get {
                return ResourceManager.GetString("DESCRIPTION_EDITLINKSTOFILES", resourceCulture);
            }
        }
        
        public static string DESCRIPTION_GODRIVE_OPEN {
            get {
                return ResourceManager.GetString("DESCRIPTION_GODRIVE_OPEN", resourceCulture);
            }
        }
        
        public static string DESCRIPTION_GODRIVE_SAVEAS {
            get {
                return ResourceManager.GetString("DESCRIPTION_GODRIVE_SAVEAS", resourceCulture);
            }
        }
        
        public static string DESCRIPTION_SYNC_OFFLINE {
            get {
                return ResourceManager.GetString("DESCRIPTION_SYNC_OFFLINE", resourceCulture);
            }
        }
        
        public static string DialogTitle {
            get {
                return ResourceManager.GetString("DialogTitle", resourceCulture);
            }
        }
        
        public static string DOC {
            get {
                return ResourceManager.GetString("DOC", resourceCulture);
            }
        }

        public static string DONT_SHOW_THIS_AGAIN {
            get {
                return ResourceManager.GetString("DONT_SHOW_THIS_AGAIN", resourceCulture);
            }
        }

        public static string Download_Attachments {
            get {
                return ResourceManager.GetString("Download_Attachments", resourceCulture);
            }
        }

        public static string DOWNLOAD_CANCELLED {
            get {
                return ResourceManager.GetString("DOWNLOAD_CANCELLED", resourceCulture);
            }
        }
        
        public static string E_CHECKOUTPREVER_ERR {
            get {
                return ResourceManager.GetString("E_CHECKOUTPREVER_ERR", resourceCulture);
            }
        }
        
        public static string E_DOWNLOAD_CHECKOUT_FILE {
            get {
                return ResourceManager.GetString("E_DOWNLOAD_CHECKOUT_FILE", resourceCulture);
            }
        }
        
        public static string E_DOWNLOAD_FILE {
            get {
                return ResourceManager.GetString("E_DOWNLOAD_FILE", resourceCulture);
            }
        }
        
        public static string E_EMPTY_DESCRIPTION {
            get {
                return ResourceManager.GetString("E_EMPTY_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string E_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string E_GET_DOCUMENT {
            get {
                return ResourceManager.GetString("E_GET_DOCUMENT", resourceCulture);
            }
        }
        
        public static string E_ING_SEND_COPY_FAILURE {
            get {
                return ResourceManager.GetString("E_ING_SEND_COPY_FAILURE", resourceCulture);
            }
        }
        
        public static string E_ING_SEND_LINK_FAILURE {
            get {
                return ResourceManager.GetString("E_ING_SEND_LINK_FAILURE", resourceCulture);
            }
        }
        
        public static string E_LOGIN_FAILED {
            get {
                return ResourceManager.GetString("E_LOGIN_FAILED", resourceCulture);
            }
        }
        
        public static string E_LOGIN_FAILED2 {
            get {
                return ResourceManager.GetString("E_LOGIN_FAILED2", resourceCulture);
            }
        }
        
        public static string E_MISSING_CONTEXTITEMS {
            get {
                return ResourceManager.GetString("E_MISSING_CONTEXTITEMS", resourceCulture);
            }
        }
        
        public static string E_MISSING_FILE {
            get {
                return ResourceManager.GetString("E_MISSING_FILE", resourceCulture);
            }
        }
        
        public static string E_MISSING_HISTORY_TYPE {
            get {
                return ResourceManager.GetString("E_MISSING_HISTORY_TYPE", resourceCulture);
            }
        }
        
        public static string E_MISSING_NEW_PROFILE_INFO {
            get {
                return ResourceManager.GetString("E_MISSING_NEW_PROFILE_INFO", resourceCulture);
            }
        }
        
        public static string E_NO_FILE_TO_SEND {
            get {
                return ResourceManager.GetString("E_NO_FILE_TO_SEND", resourceCulture);
            }
        }
        
        public static string E_NO_REQUIRED_INFO_4_AUDIT {
            get {
                return ResourceManager.GetString("E_NO_REQUIRED_INFO_4_AUDIT", resourceCulture);
            }
        }
        
        public static string E_OBJECT_IS_NULL {
            get {
                return ResourceManager.GetString("E_OBJECT_IS_NULL", resourceCulture);
            }
        }
        
        public static string E_OP_MISSING_APPLICATION_NAME {
            get {
                return ResourceManager.GetString("E_OP_MISSING_APPLICATION_NAME", resourceCulture);
            }
        }
        
        public static string E_OPS_NOT_EXISTS {
            get {
                return ResourceManager.GetString("E_OPS_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string E_PRINT_FILE_IN_USE {
            get {
                return ResourceManager.GetString("E_PRINT_FILE_IN_USE", resourceCulture);
            }
        }
        
        public static string E_SAVE_OTHERS_CHECKEDOUT_FILE {
            get {
                return ResourceManager.GetString("E_SAVE_OTHERS_CHECKEDOUT_FILE", resourceCulture);
            }
        }
        
        public static string E_TYPE_IS_EMPTY {
            get {
                return ResourceManager.GetString("E_TYPE_IS_EMPTY", resourceCulture);
            }
        }
        
        public static string E_TYPE_IS_REQUIRED {
            get {
                return ResourceManager.GetString("E_TYPE_IS_REQUIRED", resourceCulture);
            }
        }
        
        public static string E_UNABLE_OPEN_LATEST {
            get {
                return ResourceManager.GetString("E_UNABLE_OPEN_LATEST", resourceCulture);
            }
        }
        
        public static string E_UNLOCKCMD_NON_EXISTED {
            get {
                return ResourceManager.GetString("E_UNLOCKCMD_NON_EXISTED", resourceCulture);
            }
        }
        
        public static string E_UNLOCKCMD_OPENED {
            get {
                return ResourceManager.GetString("E_UNLOCKCMD_OPENED", resourceCulture);
            }
        }
        
        public static string E_UPLOAD_DOCUMENT {
            get {
                return ResourceManager.GetString("E_UPLOAD_DOCUMENT", resourceCulture);
            }
        }
        
        public static string EDIT_LINK_COPIED_TO_CLIPBOARD {
            get {
                return ResourceManager.GetString("EDIT_LINK_COPIED_TO_CLIPBOARD", resourceCulture);
            }
        }


        public static string EditLinkUserNotResolved {
            get {
                return ResourceManager.GetString("EditLinkUserNotResolved", resourceCulture);
            }
        }
        
        public static string EMAIL_RENAMING_GROUP {
            get {
                return ResourceManager.GetString("EMAIL_RENAMING_GROUP", resourceCulture);
            }
        }
        
        public static string EMAIL_RENAMING_INDIVIDUAL {
            get {
                return ResourceManager.GetString("EMAIL_RENAMING_INDIVIDUAL", resourceCulture);
            }
        }
        
        public static string EMAIL_RENAMING_WARNING {
            get {
                return ResourceManager.GetString("EMAIL_RENAMING_WARNING", resourceCulture);
            }
        }
        
        public static string EmailAttachmentNameDuplicatedLabel {
            get {
                return ResourceManager.GetString("EmailAttachmentNameDuplicatedLabel", resourceCulture);
            }
        }

        public static string EmailDescription {
            get {
                return ResourceManager.GetString("EmailDescription", resourceCulture);
            }
        }

        public static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }

        public static string ENHANCED_METAFILE_FILTER {
            get {
                return ResourceManager.GetString("ENHANCED_METAFILE_FILTER", resourceCulture);
            }
        }
        
        public static string ENTER_FOLDER_NAME {
            get {
                return ResourceManager.GetString("ENTER_FOLDER_NAME", resourceCulture);
            }
        }
        
        public static string ERROR_ABOUTDIALOG {
            get {
                return ResourceManager.GetString("ERROR_ABOUTDIALOG", resourceCulture);
            }
        }
        
        public static string ERROR_ADD_TASKPANE {
            get {
                return ResourceManager.GetString("ERROR_ADD_TASKPANE", resourceCulture);
            }
        }
        
        public static string ERROR_BEGINSHUTDOWN {
            get {
                return ResourceManager.GetString("ERROR_BEGINSHUTDOWN", resourceCulture);
            }
        }
        
        public static string ERROR_BREAK_LINKSOURCE {
            get {
                return ResourceManager.GetString("ERROR_BREAK_LINKSOURCE", resourceCulture);
            }
        }
        
        public static string ERROR_BUILDCAPTION {
            get {
                return ResourceManager.GetString("ERROR_BUILDCAPTION", resourceCulture);
            }
        }
        
        public static string ERROR_CHANGE_LINKSOURCE {
            get {
                return ResourceManager.GetString("ERROR_CHANGE_LINKSOURCE", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKINREPLACEORIGINAL {
            get {
                return ResourceManager.GetString("ERROR_CHECKINREPLACEORIGINAL", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKOUTFORNEWVERSION {
            get {
                return ResourceManager.GetString("ERROR_CHECKOUTFORNEWVERSION", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKOUTLINK {
            get {
                return ResourceManager.GetString("ERROR_CHECKOUTLINK", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKOUTTOPORTABLE {
            get {
                return ResourceManager.GetString("ERROR_CHECKOUTTOPORTABLE", resourceCulture);
            }
        }
        
        public static string ERROR_CLEANUPFILES {
            get {
                return ResourceManager.GetString("ERROR_CLEANUPFILES", resourceCulture);
            }
        }
        
        public static string ERROR_COMBINE {
            get {
                return ResourceManager.GetString("ERROR_COMBINE", resourceCulture);
            }
        }
        
        public static string ERROR_COMPARE {
            get {
                return ResourceManager.GetString("ERROR_COMPARE", resourceCulture);
            }
        }
        
        public static string ERROR_COMPAREMERGE {
            get {
                return ResourceManager.GetString("ERROR_COMPAREMERGE", resourceCulture);
            }
        }
        
        public static string ERROR_CONNECTIONPOINT {
            get {
                return ResourceManager.GetString("ERROR_CONNECTIONPOINT", resourceCulture);
            }
        }
        
        public static string ERROR_COSTRECOVERY {
            get {
                return ResourceManager.GetString("ERROR_COSTRECOVERY", resourceCulture);
            }
        }
        
        public static string ERROR_COSTRECOVERY1 {
            get {
                return ResourceManager.GetString("ERROR_COSTRECOVERY1", resourceCulture);
            }
        }
        
        public static string ERROR_CREATENEWDOCPROFILE {
            get {
                return ResourceManager.GetString("ERROR_CREATENEWDOCPROFILE", resourceCulture);
            }
        }
        
        public static string ERROR_DELETEDOC {
            get {
                return ResourceManager.GetString("ERROR_DELETEDOC", resourceCulture);
            }
        }
        
        public static string ERROR_DOCCHECKEDOUT {
            get {
                return ResourceManager.GetString("ERROR_DOCCHECKEDOUT", resourceCulture);
            }
        }
        
        public static string ERROR_DOCCHECKEDOUTBYME {
            get {
                return ResourceManager.GetString("ERROR_DOCCHECKEDOUTBYME", resourceCulture);
            }
        }
        
        public static string ERROR_DOCCHECKINREPLACEORIGINAL {
            get {
                return ResourceManager.GetString("ERROR_DOCCHECKINREPLACEORIGINAL", resourceCulture);
            }
        }
        
        public static string ERROR_DOCCLOSE {
            get {
                return ResourceManager.GetString("ERROR_DOCCLOSE", resourceCulture);
            }
        }
        
        public static string ERROR_DOCCLOSELINKS {
            get {
                return ResourceManager.GetString("ERROR_DOCCLOSELINKS", resourceCulture);
            }
        }
        
        public static string ERROR_DOCCOMPARE {
            get {
                return ResourceManager.GetString("ERROR_DOCCOMPARE", resourceCulture);
            }
        }
        
        public static string ERROR_DOCCOMPAREMERGE {
            get {
                return ResourceManager.GetString("ERROR_DOCCOMPAREMERGE", resourceCulture);
            }
        }
        
        public static string ERROR_DOCCOPYANDOPEN {
            get {
                return ResourceManager.GetString("ERROR_DOCCOPYANDOPEN", resourceCulture);
            }
        }


        public static string ERROR_DOCDECLARED {
            get {
                return ResourceManager.GetString("ERROR_DOCDECLARED", resourceCulture);
            }
        }

        public static string ERROR_DOCDEFAULTDESCRIPTION {
            get {
                return ResourceManager.GetString("ERROR_DOCDEFAULTDESCRIPTION", resourceCulture);
            }
        }
        
        public static string ERROR_DOCDELETE {
            get {
                return ResourceManager.GetString("ERROR_DOCDELETE", resourceCulture);
            }
        }
        
        public static string ERROR_DOCFILEFORMAT {
            get {
                return ResourceManager.GetString("ERROR_DOCFILEFORMAT", resourceCulture);
            }
        }
        
        public static string ERROR_DOCGETREADONLYTOPORTABLE {
            get {
                return ResourceManager.GetString("ERROR_DOCGETREADONLYTOPORTABLE", resourceCulture);
            }
        }
        
        public static string ERROR_DOCHASPROFILE {
            get {
                return ResourceManager.GetString("ERROR_DOCHASPROFILE", resourceCulture);
            }
        }
        
        public static string ERROR_DOCWELDAVOLIKE {
            get {
                return ResourceManager.GetString("ERROR_DOCWELDAVOLIKE", resourceCulture);
            }
        }
        
        public static string ERROR_DOCMOVETOECHO {
            get {
                return ResourceManager.GetString("ERROR_DOCMOVETOECHO", resourceCulture);
            }
        }
        
        public static string ERROR_DOCNEWVERSION {
            get {
                return ResourceManager.GetString("ERROR_DOCNEWVERSION", resourceCulture);
            }
        }
        
        public static string ERROR_DOCNEWVERSIONANDOPEN {
            get {
                return ResourceManager.GetString("ERROR_DOCNEWVERSIONANDOPEN", resourceCulture);
            }
        }
        
        public static string ERROR_DOCOPEN {
            get {
                return ResourceManager.GetString("ERROR_DOCOPEN", resourceCulture);
            }
        }
        
        public static string ERROR_DOCOPEN1 {
            get {
                return ResourceManager.GetString("ERROR_DOCOPEN1", resourceCulture);
            }
        }
        
        public static string ERROR_DOCOPENDLGADVANCEDOPTIONS {
            get {
                return ResourceManager.GetString("ERROR_DOCOPENDLGADVANCEDOPTIONS", resourceCulture);
            }
        }
        
        public static string ERROR_DOCPRINT {
            get {
                return ResourceManager.GetString("ERROR_DOCPRINT", resourceCulture);
            }
        }
        
        public static string ERROR_DOCPRINTHISTORY {
            get {
                return ResourceManager.GetString("ERROR_DOCPRINTHISTORY", resourceCulture);
            }
        }
        
        public static string ERROR_DOCSAVE {
            get {
                return ResourceManager.GetString("ERROR_DOCSAVE", resourceCulture);
            }
        }
        
        public static string ERROR_DOCSAVEAS {
            get {
                return ResourceManager.GetString("ERROR_DOCSAVEAS", resourceCulture);
            }
        }
        
        public static string ERROR_DOCSENDCOPY {
            get {
                return ResourceManager.GetString("ERROR_DOCSENDCOPY", resourceCulture);
            }
        }
        
        public static string ERROR_DOCSENDLINK {
            get {
                return ResourceManager.GetString("ERROR_DOCSENDLINK", resourceCulture);
            }
        }
        
        public static string ERROR_DOCSENDMAIL {
            get {
                return ResourceManager.GetString("ERROR_DOCSENDMAIL", resourceCulture);
            }
        }
        
        public static string ERROR_DOCUNLOCK {
            get {
                return ResourceManager.GetString("ERROR_DOCUNLOCK", resourceCulture);
            }
        }
        
        public static string ERROR_DOCUPDATELINKS {
            get {
                return ResourceManager.GetString("ERROR_DOCUPDATELINKS", resourceCulture);
            }
        }
        
        public static string ERROR_DOWNLOADLINK {
            get {
                return ResourceManager.GetString("ERROR_DOWNLOADLINK", resourceCulture);
            }
        }
        
        public static string ERROR_DRIVE_SYNC {
            get {
                return ResourceManager.GetString("ERROR_DRIVE_SYNC", resourceCulture);
            }
        }
        
        public static string ERROR_DRIVE_SYNC_EXCEED_LIMIT {
            get {
                return ResourceManager.GetString("ERROR_DRIVE_SYNC_EXCEED_LIMIT", resourceCulture);
            }
        }
        
        public static string ERROR_EDITLINKS {
            get {
                return ResourceManager.GetString("ERROR_EDITLINKS", resourceCulture);
            }
        }
        
        public static string ERROR_EDITPROFILE {
            get {
                return ResourceManager.GetString("ERROR_EDITPROFILE", resourceCulture);
            }
        }
        
        public static string ERROR_EXPORTLINK {
            get {
                return ResourceManager.GetString("ERROR_EXPORTLINK", resourceCulture);
            }
        }
        
        public static string ERROR_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_FILEHANDLER {
            get {
                return ResourceManager.GetString("ERROR_FILEHANDLER", resourceCulture);
            }
        }
        
        public static string ERROR_FILEPRINTHANDLER {
            get {
                return ResourceManager.GetString("ERROR_FILEPRINTHANDLER", resourceCulture);
            }
        }
        
        public static string ERROR_FILEREADONLY {
            get {
                return ResourceManager.GetString("ERROR_FILEREADONLY", resourceCulture);
            }
        }
        
        public static string ERROR_FILESAVEDOCUMENT {
            get {
                return ResourceManager.GetString("ERROR_FILESAVEDOCUMENT", resourceCulture);
            }
        }
        
        public static string ERROR_FILETIMESYNCH {
            get {
                return ResourceManager.GetString("ERROR_FILETIMESYNCH", resourceCulture);
            }
        }
        
        public static string ERROR_GETCUSTOMCOMMAND {
            get {
                return ResourceManager.GetString("ERROR_GETCUSTOMCOMMAND", resourceCulture);
            }
        }
        
        public static string ERROR_GETDOCFROMID {
            get {
                return ResourceManager.GetString("ERROR_GETDOCFROMID", resourceCulture);
            }
        }
        
        public static string ERROR_GETPAGEFROM {
            get {
                return ResourceManager.GetString("ERROR_GETPAGEFROM", resourceCulture);
            }
        }
        
        public static string ERROR_GETSESSION {
            get {
                return ResourceManager.GetString("ERROR_GETSESSION", resourceCulture);
            }
        }
        
        public static string ERROR_GETTYPEMAP {
            get {
                return ResourceManager.GetString("ERROR_GETTYPEMAP", resourceCulture);
            }
        }
        
        public static string ERROR_GETUSERFILEPATH {
            get {
                return ResourceManager.GetString("ERROR_GETUSERFILEPATH", resourceCulture);
            }
        }
        
        public static string ERROR_INITFILECLOSEHANDLER {
            get {
                return ResourceManager.GetString("ERROR_INITFILECLOSEHANDLER", resourceCulture);
            }
        }
        
        public static string ERROR_INITLINKCOLLECTION {
            get {
                return ResourceManager.GetString("ERROR_INITLINKCOLLECTION", resourceCulture);
            }
        }
        
        public static string ERROR_INSERTFILE {
            get {
                return ResourceManager.GetString("ERROR_INSERTFILE", resourceCulture);
            }
        }
        
        public static string ERROR_INSERTFOOTER {
            get {
                return ResourceManager.GetString("ERROR_INSERTFOOTER", resourceCulture);
            }
        }
        
        public static string ERROR_INSERTLINK {
            get {
                return ResourceManager.GetString("ERROR_INSERTLINK", resourceCulture);
            }
        }
        
        public static string ERROR_INSERTPICTURE {
            get {
                return ResourceManager.GetString("ERROR_INSERTPICTURE", resourceCulture);
            }
        }
        
        public static string ERROR_LOCAL_FILESAVE {
            get {
                return ResourceManager.GetString("ERROR_LOCAL_FILESAVE", resourceCulture);
            }
        }
        
        public static string ERROR_LOCALOPEN {
            get {
                return ResourceManager.GetString("ERROR_LOCALOPEN", resourceCulture);
            }
        }
    }
}
