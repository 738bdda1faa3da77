namespace weldaVo.Common.Properties {
    
    
    public partial class LocalizableResources {
        
        public static string IDS_INSERT_AS_ICON {
            get {
                return ResourceManager.GetString("IDS_INSERT_AS_ICON", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_CMD {
            get {
                return ResourceManager.GetString("IDS_INSERT_CMD", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_CMD11 {
            get {
                return ResourceManager.GetString("IDS_INSERT_CMD11", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_CMD12 {
            get {
                return ResourceManager.GetString("IDS_INSERT_CMD12", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_CMD2 {
            get {
                return ResourceManager.GetString("IDS_INSERT_CMD2", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_CMD22 {
            get {
                return ResourceManager.GetString("IDS_INSERT_CMD22", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_CMD3 {
            get {
                return ResourceManager.GetString("IDS_INSERT_CMD3", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_DROPDOWN_MENU {
            get {
                return ResourceManager.GetString("IDS_INSERT_DROPDOWN_MENU", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_LINK_AVAILABLE_SERVER_FILE {
            get {
                return ResourceManager.GetString("IDS_INSERT_LINK_AVAILABLE_SERVER_FILE", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_LINK_FAILED_FILECLOSED {
            get {
                return ResourceManager.GetString("IDS_INSERT_LINK_FAILED_FILECLOSED", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_LOCAL_FILE {
            get {
                return ResourceManager.GetString("IDS_INSERT_LOCAL_FILE", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_ONEDRIVE_FILE_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("IDS_INSERT_ONEDRIVE_FILE_NOT_SUPPORT", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_OP1 {
            get {
                return ResourceManager.GetString("IDS_INSERT_OP1", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_OP2 {
            get {
                return ResourceManager.GetString("IDS_INSERT_OP2", resourceCulture);
            }
        }
        
        public static string IDS_INSERT_PICTURE_DIALOG_CAPTION {
            get {
                return ResourceManager.GetString("IDS_INSERT_PICTURE_DIALOG_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INSERTFIELD_ALIAS_CAPTION {
            get {
                return ResourceManager.GetString("IDS_INSERTFIELD_ALIAS_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INSERTFIELD_DESCRIPTION_CAPTION {
            get {
                return ResourceManager.GetString("IDS_INSERTFIELD_DESCRIPTION_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INSERTHYPERLINKEAICAPTION {
            get {
                return ResourceManager.GetString("IDS_INSERTHYPERLINKEAICAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INSERTVSO_DIALOG_CAPTION {
            get {
                return ResourceManager.GetString("IDS_INSERTVSO_DIALOG_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INSERTWD_DIALOG_CAPTION {
            get {
                return ResourceManager.GetString("IDS_INSERTWD_DIALOG_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INSTALLING_UPDATE {
            get {
                return ResourceManager.GetString("IDS_INSTALLING_UPDATE", resourceCulture);
            }
        }
        
        public static string IDS_INTEGRATED_APPLICATION_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("IDS_INTEGRATED_APPLICATION_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_CONTENT {
            get {
                return ResourceManager.GetString("IDS_INVALID_CONTENT", resourceCulture);
            }
        }
        
        public static string IDS_INVALIDOLELINKS_FOUND {
            get {
                return ResourceManager.GetString("IDS_INVALIDOLELINKS_FOUND", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_POSITION {
            get {
                return ResourceManager.GetString("IDS_ITEM_POSITION", resourceCulture);
            }
        }
        
        public static string IDS_ITEMS_COUNT {
            get {
                return ResourceManager.GetString("IDS_ITEMS_COUNT", resourceCulture);
            }
        }
        
        public static string IDS_IWL_TOOLTIP_FORMAT_WITH_VERSION {
            get {
                return ResourceManager.GetString("IDS_IWL_TOOLTIP_FORMAT_WITH_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_IWL_TOOLTIP_FORMAT_WITHOUT_VERSIONERSION {
            get {
                return ResourceManager.GetString("IDS_IWL_TOOLTIP_FORMAT_WITHOUT_VERSIONERSION", resourceCulture);
            }
        }
        
        public static string IDS_KEBAB_MENU {
            get {
                return ResourceManager.GetString("IDS_KEBAB_MENU", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_CLASSIC_LINK {
            get {
                return ResourceManager.GetString("IDS_LABEL_CLASSIC_LINK", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_NONE {
            get {
                return ResourceManager.GetString("IDS_LABEL_NONE", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_OPENED_DOCS {
            get {
                return ResourceManager.GetString("IDS_LABEL_OPENED_DOCS", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_OWNER {
            get {
                return ResourceManager.GetString("IDS_LABEL_OWNER", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_RECENTDDOCUMENTS {
            get {
                return ResourceManager.GetString("IDS_LABEL_RECENTDDOCUMENTS", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_RECENTFOLDERS {
            get {
                return ResourceManager.GetString("IDS_LABEL_RECENTFOLDERS", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_SEL_DATASOUCE {
            get {
                return ResourceManager.GetString("IDS_LABEL_SEL_DATASOUCE", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_SEL_DATE_HEADER {
            get {
                return ResourceManager.GetString("IDS_LABEL_SEL_DATE_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_SEL_DOC {
            get {
                return ResourceManager.GetString("IDS_LABEL_SEL_DOC", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_SEL_DOC1 {
            get {
                return ResourceManager.GetString("IDS_LABEL_SEL_DOC1", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_SEL_DOC2 {
            get {
                return ResourceManager.GetString("IDS_LABEL_SEL_DOC2", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_SEL_HEADER_SOURCE {
            get {
                return ResourceManager.GetString("IDS_LABEL_SEL_HEADER_SOURCE", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_SERVER {
            get {
                return ResourceManager.GetString("IDS_LABEL_SERVER", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_UPDATE {
            get {
                return ResourceManager.GetString("IDS_LABEL_UPDATE", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_UPDATE_LINKSOURCE {
            get {
                return ResourceManager.GetString("IDS_LABEL_UPDATE_LINKSOURCE", resourceCulture);
            }
        }
        
        public static string IDS_LABEL_WHEREUSED {
            get {
                return ResourceManager.GetString("IDS_LABEL_WHEREUSED", resourceCulture);
            }
        }
        
        public static string IDS_LAST_UPDATED_TIME {
            get {
                return ResourceManager.GetString("IDS_LAST_UPDATED_TIME", resourceCulture);
            }
        }
        
        public static string IDS_LATEST {
            get {
                return ResourceManager.GetString("IDS_LATEST", resourceCulture);
            }
        }
        
        public static string IDS_LBLPROMPTCAPTION {
            get {
                return ResourceManager.GetString("IDS_LBLPROMPTCAPTION", resourceCulture);
            }
        }
        
        public static string IDS_LEVEL {
            get {
                return ResourceManager.GetString("IDS_LEVEL", resourceCulture);
            }
        }
        
        public static string IDS_LINK_NOT_VALID_IMAN_PROFILE {
            get {
                return ResourceManager.GetString("IDS_LINK_NOT_VALID_IMAN_PROFILE", resourceCulture);
            }
        }
        
        public static string IDS_LINKSTOFILES_FOUND {
            get {
                return ResourceManager.GetString("IDS_LINKSTOFILES_FOUND", resourceCulture);
            }
        }
        
        public static string IDS_LINKSTOFILES_FOUND_SINGLE {
            get {
                return ResourceManager.GetString("IDS_LINKSTOFILES_FOUND_SINGLE", resourceCulture);
            }
        }
        
        public static string IDS_LINKSTOLATESTVERSION {
            get {
                return ResourceManager.GetString("IDS_LINKSTOLATESTVERSION", resourceCulture);
            }
        }
        
        public static string IDS_LINKSTOLATESTVERSIONLATEST {
            get {
                return ResourceManager.GetString("IDS_LINKSTOLATESTVERSIONLATEST", resourceCulture);
            }
        }
        
        public static string IDS_LOADING_DETAILS {
            get {
                return ResourceManager.GetString("IDS_LOADING_DETAILS", resourceCulture);
            }
        }
        
        public static string IDS_LOCAL_COPY {
            get {
                return ResourceManager.GetString("IDS_LOCAL_COPY", resourceCulture);
            }
        }
        
        public static string IDS_LOG_CLOSINGMESSAGE {
            get {
                return ResourceManager.GetString("IDS_LOG_CLOSINGMESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_LOG_OPENINGMESSAGE {
            get {
                return ResourceManager.GetString("IDS_LOG_OPENINGMESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_MAILMERGE_CAP_USE_RECIPIENTS {
            get {
                return ResourceManager.GetString("IDS_MAILMERGE_CAP_USE_RECIPIENTS", resourceCulture);
            }
        }
        
        public static string IDS_MAILMERGE_CAP_USE_STARTING_DOC {
            get {
                return ResourceManager.GetString("IDS_MAILMERGE_CAP_USE_STARTING_DOC", resourceCulture);
            }
        }
        
        public static string IDS_MAILMERGE_RECIPIENTS_FROM_WELDAVO {
            get {
                return ResourceManager.GetString("IDS_MAILMERGE_RECIPIENTS_FROM_WELDAVO", resourceCulture);
            }
        }
        
        public static string IDS_MAILMERGE_START_FROM_WELDAVO {
            get {
                return ResourceManager.GetString("IDS_MAILMERGE_START_FROM_WELDAVO", resourceCulture);
            }
        }
        
        public static string IDS_MAILMERGE_START_WITH_WELDAVO {
            get {
                return ResourceManager.GetString("IDS_MAILMERGE_START_WITH_WELDAVO", resourceCulture);
            }
        }
        
        public static string IDS_MATTERDETAIL {
            get {
                return ResourceManager.GetString("IDS_MATTERDETAIL", resourceCulture);
            }
        }
        
        public static string IDS_MERGE_CMD1 {
            get {
                return ResourceManager.GetString("IDS_MERGE_CMD1", resourceCulture);
            }
        }
        
        public static string IDS_MERGE_CMD2 {
            get {
                return ResourceManager.GetString("IDS_MERGE_CMD2", resourceCulture);
            }
        }
        
        public static string IDS_MERGE_CMD3 {
            get {
                return ResourceManager.GetString("IDS_MERGE_CMD3", resourceCulture);
            }
        }
        
        public static string IDS_MERGE_CMD4 {
            get {
                return ResourceManager.GetString("IDS_MERGE_CMD4", resourceCulture);
            }
        }
        
        public static string IDS_MISSING_CONVERTER {
            get {
                return ResourceManager.GetString("IDS_MISSING_CONVERTER", resourceCulture);
            }
        }
        
        public static string IDS_MISSING_FILE {
            get {
                return ResourceManager.GetString("IDS_MISSING_FILE", resourceCulture);
            }
        }
        
        public static string IDS_MISSING_LOCAL_FILE {
            get {
                return ResourceManager.GetString("IDS_MISSING_LOCAL_FILE", resourceCulture);
            }
        }
        
        public static string IDS_MISSING_REST_OP {
            get {
                return ResourceManager.GetString("IDS_MISSING_REST_OP", resourceCulture);
            }
        }
        
        public static string IDS_MISSING_TOKEN {
            get {
                return ResourceManager.GetString("IDS_MISSING_TOKEN", resourceCulture);
            }
        }
        
        public static string IDS_MM_EDITMAINDOC_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MM_EDITMAINDOC_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MM_FORMAT1 {
            get {
                return ResourceManager.GetString("IDS_MM_FORMAT1", resourceCulture);
            }
        }
        
        public static string IDS_MM_FORMAT2 {
            get {
                return ResourceManager.GetString("IDS_MM_FORMAT2", resourceCulture);
            }
        }
        
        public static string IDS_MM_FORMAT3 {
            get {
                return ResourceManager.GetString("IDS_MM_FORMAT3", resourceCulture);
            }
        }
        
        public static string IDS_MM_FORMAT4 {
            get {
                return ResourceManager.GetString("IDS_MM_FORMAT4", resourceCulture);
            }
        }
        
        public static string IDS_MOREINFORMATION {
            get {
                return ResourceManager.GetString("IDS_MOREINFORMATION", resourceCulture);
            }
        }
        
        public static string IDS_MSG {
            get {
                return ResourceManager.GetString("IDS_MSG", resourceCulture);
            }
        }
        
        public static string IDS_MSG_ECHO_FULL {
            get {
                return ResourceManager.GetString("IDS_MSG_ECHO_FULL", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INCOMPLETEPROFILE {
            get {
                return ResourceManager.GetString("IDS_MSG_INCOMPLETEPROFILE", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO1 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO1", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO10 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO10", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO11 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO11", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO12 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO12", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO15 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO15", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO16 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO16", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO17 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO17", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO18 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO18", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO19 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO19", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO24 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO24", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO241 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO241", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO28 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO28", resourceCulture);
            }
        }
        
        public static string IDS_MSG_INFO29 {
            get {
                return ResourceManager.GetString("IDS_MSG_INFO29", resourceCulture);
            }
        }
        
        public static string IDS_MSG_MAIL_MERGE_DOC {
            get {
                return ResourceManager.GetString("IDS_MSG_MAIL_MERGE_DOC", resourceCulture);
            }
        }
        
        public static string IDS_MSG_OPENECHOCHECKEDOUTDOC {
            get {
                return ResourceManager.GetString("IDS_MSG_OPENECHOCHECKEDOUTDOC", resourceCulture);
            }
        }
        
        public static string IDS_MSG_OPENECHONOTLATEST {
            get {
                return ResourceManager.GetString("IDS_MSG_OPENECHONOTLATEST", resourceCulture);
            }
        }
        
        public static string IDS_MSG_PROMPT_AUTORECOVERY {
            get {
                return ResourceManager.GetString("IDS_MSG_PROMPT_AUTORECOVERY", resourceCulture);
            }
        }
        
        public static string IDS_MSG_PROMPT_ENABLE_WORKBOOK_LINKS {
            get {
                return ResourceManager.GetString("IDS_MSG_PROMPT_ENABLE_WORKBOOK_LINKS", resourceCulture);
            }
        }
        
        public static string IDS_MSG_PROMPT_SAVE {
            get {
                return ResourceManager.GetString("IDS_MSG_PROMPT_SAVE", resourceCulture);
            }
        }
        
        public static string IDS_MSG_PROMPT_SAVETOWORKSITEONCLOSE {
            get {
                return ResourceManager.GetString("IDS_MSG_PROMPT_SAVETOWORKSITEONCLOSE", resourceCulture);
            }
        }
        
        public static string IDS_MSG_REMOVE_ODMA {
            get {
                return ResourceManager.GetString("IDS_MSG_REMOVE_ODMA", resourceCulture);
            }
        }
        
        public static string IDS_MSG_RESTORE_MAILMERGE_DOC {
            get {
                return ResourceManager.GetString("IDS_MSG_RESTORE_MAILMERGE_DOC", resourceCulture);
            }
        }
        
        public static string IDS_MSG_SESSIONNOTLOGGEDIN {
            get {
                return ResourceManager.GetString("IDS_MSG_SESSIONNOTLOGGEDIN", resourceCulture);
            }
        }
        
        public static string IDS_MSG2 {
            get {
                return ResourceManager.GetString("IDS_MSG2", resourceCulture);
            }
        }
        
        public static string IDS_MULTIPLE_USERS_IN_DOCUMENT {
            get {
                return ResourceManager.GetString("IDS_MULTIPLE_USERS_IN_DOCUMENT", resourceCulture);
            }
        }
        
        public static string IDS_MUST_SAVE_PRESENTATION {
            get {
                return ResourceManager.GetString("IDS_MUST_SAVE_PRESENTATION", resourceCulture);
            }
        }
        
        public static string IDS_MUSTSAVEDOCUMENTIMPORT {
            get {
                return ResourceManager.GetString("IDS_MUSTSAVEDOCUMENTIMPORT", resourceCulture);
            }
        }
        
        public static string IDS_NETWORK_OFF {
            get {
                return ResourceManager.GetString("IDS_NETWORK_OFF", resourceCulture);
            }
        }
        
        public static string IDS_NEWDOC {
            get {
                return ResourceManager.GetString("IDS_NEWDOC", resourceCulture);
            }
        }
        
        public static string IDS_NEWDOCUMENT {
            get {
                return ResourceManager.GetString("IDS_NEWDOCUMENT", resourceCulture);
            }
        }
        
        public static string IDS_NEWVERSION {
            get {
                return ResourceManager.GetString("IDS_NEWVERSION", resourceCulture);
            }
        }
        
        public static string IDS_NO {
            get {
                return ResourceManager.GetString("IDS_NO", resourceCulture);
            }
        }
        
        public static string IDS_NO_ACTIVE_DOCUMENT {
            get {
                return ResourceManager.GetString("IDS_NO_ACTIVE_DOCUMENT", resourceCulture);
            }
        }
        
        public static string IDS_NO_ACTIVE_DOCUMENT_MERGE {
            get {
                return ResourceManager.GetString("IDS_NO_ACTIVE_DOCUMENT_MERGE", resourceCulture);
            }
        }
        
        public static string IDS_NO_ACTIVE_DOCUMENT_PRINT {
            get {
                return ResourceManager.GetString("IDS_NO_ACTIVE_DOCUMENT_PRINT", resourceCulture);
            }
        }
        
        public static string IDS_NO_ACTIVE_DOCUMENT_SAVE {
            get {
                return ResourceManager.GetString("IDS_NO_ACTIVE_DOCUMENT_SAVE", resourceCulture);
            }
        }
        
        public static string IDS_NO_AVAILABLE_DOCUMENT {
            get {
                return ResourceManager.GetString("IDS_NO_AVAILABLE_DOCUMENT", resourceCulture);
            }
        }
        
        public static string IDS_NO_HELP_FILE {
            get {
                return ResourceManager.GetString("IDS_NO_HELP_FILE", resourceCulture);
            }
        }
        
        public static string IDS_NO_ITEMS {
            get {
                return ResourceManager.GetString("IDS_NO_ITEMS", resourceCulture);
            }
        }
        
        public static string IDS_NO_OP_MISSING_LINK_SOURCE {
            get {
                return ResourceManager.GetString("IDS_NO_OP_MISSING_LINK_SOURCE", resourceCulture);
            }
        }
        
        public static string IDS_NO_SAVE_NOT_EXIST {
            get {
                return ResourceManager.GetString("IDS_NO_SAVE_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string IDS_NO_SESSIONS {
            get {
                return ResourceManager.GetString("IDS_NO_SESSIONS", resourceCulture);
            }
        }
        
        public static string IDS_NO_SWITCHINGMODE_SUPPORT {
            get {
                return ResourceManager.GetString("IDS_NO_SWITCHINGMODE_SUPPORT", resourceCulture);
            }
        }
        
        public static string IDS_NOACTIVEDOCUMENTTOIMPORTLINKS {
            get {
                return ResourceManager.GetString("IDS_NOACTIVEDOCUMENTTOIMPORTLINKS", resourceCulture);
            }
        }
        
        public static string IDS_NODOCUMENTDISPLAYLINKS {
            get {
                return ResourceManager.GetString("IDS_NODOCUMENTDISPLAYLINKS", resourceCulture);
            }
        }
        
        public static string IDS_NOWELDAVOLINKS {
            get {
                return ResourceManager.GetString("IDS_NOWELDAVOLINKS", resourceCulture);
            }
        }
        
        public static string IDS_NOLINKSTOIMPORT {
            get {
                return ResourceManager.GetString("IDS_NOLINKSTOIMPORT", resourceCulture);
            }
        }
        
        public static string IDS_NONINTEGRATED_FAILED {
            get {
                return ResourceManager.GetString("IDS_NONINTEGRATED_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_NONINTEGRATED_PAUSE {
            get {
                return ResourceManager.GetString("IDS_NONINTEGRATED_PAUSE", resourceCulture);
            }
        }
        
        public static string IDS_NONINTEGRATED_REQUEST {
            get {
                return ResourceManager.GetString("IDS_NONINTEGRATED_REQUEST", resourceCulture);
            }
        }
        
        public static string IDS_NONINTEGRATED_SUCCEEDED {
            get {
                return ResourceManager.GetString("IDS_NONINTEGRATED_SUCCEEDED", resourceCulture);
            }
        }
        
        public static string IDS_NOT_AVAILABLE_IN_CURRENT_APP {
            get {
                return ResourceManager.GetString("IDS_NOT_AVAILABLE_IN_CURRENT_APP", resourceCulture);
            }
        }
        
        public static string IDS_NOT_AVAILABLE_INSIDE_OTHERAPP {
            get {
                return ResourceManager.GetString("IDS_NOT_AVAILABLE_INSIDE_OTHERAPP", resourceCulture);
            }
        }
        
        public static string IDS_NOT_CHECKED_IN {
            get {
                return ResourceManager.GetString("IDS_NOT_CHECKED_IN", resourceCulture);
            }
        }
        
        public static string IDS_NOT_SUPPORTED_FILE_TYPE {
            get {
                return ResourceManager.GetString("IDS_NOT_SUPPORTED_FILE_TYPE", resourceCulture);
            }
        }
        
        public static string IDS_NOT_WORKSITE_PROFILE_OFFLINE {
            get {
                return ResourceManager.GetString("IDS_NOT_WORKSITE_PROFILE_OFFLINE", resourceCulture);
            }
        }
        
        public static string IDS_NOT_WORKSITE_PROFILE_ONLINE {
            get {
                return ResourceManager.GetString("IDS_NOT_WORKSITE_PROFILE_ONLINE", resourceCulture);
            }
        }
        
        public static string IDS_NOTAPICTURE {
            get {
                return ResourceManager.GetString("IDS_NOTAPICTURE", resourceCulture);
            }
        }
        
        public static string IDS_NOTVALID_FORMAT {
            get {
                return ResourceManager.GetString("IDS_NOTVALID_FORMAT", resourceCulture);
            }
        }
        
        public static string IDS_Office2PDF_HelpText {
            get {
                return ResourceManager.GetString("IDS_Office2PDF_HelpText", resourceCulture);
            }
        }
        
        public static string IDS_Office2PDF_Menu {
            get {
                return ResourceManager.GetString("IDS_Office2PDF_Menu", resourceCulture);
            }
        }
        
        public static string IDS_Office2PDF_Title {
            get {
                return ResourceManager.GetString("IDS_Office2PDF_Title", resourceCulture);
            }
        }
        
        public static string IDS_OFFLINE_FILING_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_OFFLINE_FILING_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_OFFLINE_FILING_TITLE {
            get {
                return ResourceManager.GetString("IDS_OFFLINE_FILING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_OK {
            get {
                return ResourceManager.GetString("IDS_OK", resourceCulture);
            }
        }
        
        public static string IDS_OLELINKSONLYINWELDAVODOCUMENTS {
            get {
                return ResourceManager.GetString("IDS_OLELINKSONLYINWELDAVODOCUMENTS", resourceCulture);
            }
        }
        
        public static string IDS_ONLY_ONE_ACTIVE_USER {
            get {
                return ResourceManager.GetString("IDS_ONLY_ONE_ACTIVE_USER", resourceCulture);
            }
        }
        
        public static string IDS_OPEN {
            get {
                return ResourceManager.GetString("IDS_OPEN", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD1 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD1", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD2 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD2", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD3 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD3", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD4 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD4", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD5 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD5", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD6 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD6", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD7 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD7", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD8 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD8", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CMD9 {
            get {
                return ResourceManager.GetString("IDS_OPEN_CMD9", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_COMMAND_FAILED {
            get {
                return ResourceManager.GetString("IDS_OPEN_COMMAND_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_LOCAL_FILE {
            get {
                return ResourceManager.GetString("IDS_OPEN_LOCAL_FILE", resourceCulture);
            }
        }
        
        public static string IDS_OPENED {
            get {
                return ResourceManager.GetString("IDS_OPENED", resourceCulture);
            }
        }
        
        public static string IDS_OPERATION_DISABLED {
            get {
                return ResourceManager.GetString("IDS_OPERATION_DISABLED", resourceCulture);
            }
        }
        
        public static string IDS_PASSIVEMODE {
            get {
                return ResourceManager.GetString("IDS_PASSIVEMODE", resourceCulture);
            }
        }
        
        public static string IDS_PORTABLE {
            get {
                return ResourceManager.GetString("IDS_PORTABLE", resourceCulture);
            }
        }
        
        public static string IDS_PORTABLE_NEWDOCS {
            get {
                return ResourceManager.GetString("IDS_PORTABLE_NEWDOCS", resourceCulture);
            }
        }
        
        public static string IDS_PORTABLE_NEWDOCS_DESCRIPTION {
            get {
                return ResourceManager.GetString("IDS_PORTABLE_NEWDOCS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string IDS_PORTABLE_NEWVER {
            get {
                return ResourceManager.GetString("IDS_PORTABLE_NEWVER", resourceCulture);
            }
        }
        
        public static string IDS_PORTABLE_SESSION {
            get {
                return ResourceManager.GetString("IDS_PORTABLE_SESSION", resourceCulture);
            }
        }
        
        public static string IDS_POSSIBLEUNLOCK {
            get {
                return ResourceManager.GetString("IDS_POSSIBLEUNLOCK", resourceCulture);
            }
        }
        
        public static string IDS_PPT_MERGE_NOCHANGE {
            get {
                return ResourceManager.GetString("IDS_PPT_MERGE_NOCHANGE", resourceCulture);
            }
        }
        
        public static string IDS_PPT_OPEN_WRONG_FILETYPE {
            get {
                return ResourceManager.GetString("IDS_PPT_OPEN_WRONG_FILETYPE", resourceCulture);
            }
        }
        
        public static string IDS_PPT_RANGE_ERROR {
            get {
                return ResourceManager.GetString("IDS_PPT_RANGE_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_PRESENTATION {
            get {
                return ResourceManager.GetString("IDS_PRESENTATION", resourceCulture);
            }
        }
        
        public static string IDS_PRFFILE_NOT_EXIST {
            get {
                return ResourceManager.GetString("IDS_PRFFILE_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string IDS_PRINT_SESSION_DISCONNECTED {
            get {
                return ResourceManager.GetString("IDS_PRINT_SESSION_DISCONNECTED", resourceCulture);
            }
        }
        
        public static string IDS_PROJECT {
            get {
                return ResourceManager.GetString("IDS_PROJECT", resourceCulture);
            }
        }
        
        public static string IDS_PROPERTIES_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROPERTIES_DIALOG_TITLE", resourceCulture);
            }
        }
    }
}
