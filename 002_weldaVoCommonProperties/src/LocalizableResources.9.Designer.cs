namespace weldaVo.Common.Properties {
    public partial class LocalizableResources {

        public static string NATIVE_FILE_PICKER_CUSTOM23_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM23_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM23_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM23_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM24_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM24_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM24_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM24_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM25_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM25_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM25_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM25_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM26_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM26_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM26_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM26_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM27_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM27_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM27_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM27_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM28_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM28_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM28_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM28_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM29_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM29_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM29_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM29_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM3_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM3_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM3_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM3_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM30_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM30_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM30_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM30_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM31_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM31_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM4_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM4_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM4_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM4_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM5_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM5_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM5_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM5_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM6_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM6_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM6_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM6_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM7_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM7_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM7_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM7_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM8_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM8_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM8_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM8_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM9_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM9_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM9_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM9_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DATABASE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DATABASE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DATE_FROM {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DATE_FROM", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DATE_TO {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DATE_TO", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DEFAULT_COLUMNS {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DEFAULT_COLUMNS", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DEFAULT_DOC_PROFILE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DEFAULT_DOC_PROFILE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DOC_STATUS {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DOC_STATUS", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DOCS_EMAILS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DOCS_EMAILS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DOCUMENT_NUMBER {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DOCUMENT_NUMBER", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_DOCUMENTS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_DOCUMENTS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EDIT__DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EDIT__DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EDIT_PROFILE_DATE {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EDIT_PROFILE_DATE", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EDIT_PROPERTIES_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EDIT_PROPERTIES_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EMAIL_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EMAIL_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EMAILS {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EMAILS", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EMAILS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EMAILS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ERROR_BAR_MSG {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ERROR_BAR_MSG", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EXACT_DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EXACT_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EXTENSION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EXTENSION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_EXTERNAL_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_EXTERNAL_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_FALSE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_FALSE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_FILE_NAME_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_FILE_NAME_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_FILE_SIZE {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_FILE_SIZE", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_FILE_TYPE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_FILE_TYPE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_FOLDERS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_FOLDERS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_FROM {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_FROM", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_GREATER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_GREATER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_HAS_ATTACHMENT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_HAS_ATTACHMENT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ID {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ID", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IN_USE_BY {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IN_USE_BY", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IN_USE_BY_DESCRIPTION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IN_USE_BY_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IS_ARCHIVED {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IS_ARCHIVED", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IS_CHECKED_OUT {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IS_CHECKED_OUT", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IS_DECLARED {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IS_DECLARED", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IS_EXTERNAL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IS_EXTERNAL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IS_IN_USE {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IS_IN_USE", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IS_ONE_OF_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IS_ONE_OF_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_IS_RELATED {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_IS_RELATED", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_KEYWORD_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_KEYWORD_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_LAST_USER {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_LAST_USER", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_LAST_USER_DESCRIPTION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_LAST_USER_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_LATEST_DOCS_EMAILS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_LATEST_DOCS_EMAILS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_LATEST_DOCS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_LATEST_DOCS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_LATEST_EMAILS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_LATEST_EMAILS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_LEARN_MORE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_LEARN_MORE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_LESS_THAN_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_LESS_THAN_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_LOAD_MORE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_LOAD_MORE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_MATTER_ID {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_MATTER_ID", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_MATTER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_MATTER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_MULTIPLE_VALUES_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_MULTIPLE_VALUES_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_MY_FAVORITES {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_MY_FAVORITES", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_MY_MATTERS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_MY_MATTERS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_NAMELABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_NAMELABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_NO_FILE_SELECTED {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_NO_FILE_SELECTED", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_NO_RECORD_FOUND_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_NO_RECORD_FOUND_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_OPENLABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_OPENLABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_OPERATOR_DESCRIPTION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_OPERATOR_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_OPERATOR_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_OPERATOR_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_OWNER_DESCRIPTION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_OWNER_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_OWNER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_OWNER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_PRESENTATION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_PRESENTATION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_PREVIEW_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_PREVIEW_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_PROPERTIES_SELECT_ITEM_TO_VIEW {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_PROPERTIES_SELECT_ITEM_TO_VIEW", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_QUICK_LINKS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_QUICK_LINKS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_RECEIVED {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_RECEIVED", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_RECEIVED_DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_RECEIVED_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_RECORD_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_RECORD_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_RETAIN_DAYS {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_RETAIN_DAYS", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SAVELABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SAVELABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SCOPE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SCOPE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEARCH_AUTHOR_OPERATOR_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEARCH_AUTHOR_OPERATOR_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEARCH_BY_TYPE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEARCH_BY_TYPE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEARCH_FOR_USERS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEARCH_FOR_USERS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEARCH_HISTORY_RECORD_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEARCH_HISTORY_RECORD_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEARCH_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEARCH_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEARCH_OWNER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEARCH_OWNER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEARCH_SCOPE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEARCH_SCOPE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_NO_ACCESS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_NO_ACCESS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_PANEL_FULL_ACCESS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_PANEL_FULL_ACCESS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_PANEL_GROUP_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_PANEL_GROUP_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_PANEL_GROUPS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_PANEL_GROUPS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_PANEL_R_ONLY_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_PANEL_R_ONLY_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_PANEL_R_W_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_PANEL_R_W_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_PANEL_USER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_PANEL_USER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_PANEL_USERS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_PANEL_USERS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SEC_PANEL_W_PERMISSIONS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SEC_PANEL_W_PERMISSIONS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SECURITY_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SECURITY_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SELECT_A_DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SELECT_A_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SELECT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SELECT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SELECTED_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SELECTED_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SENDER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SENDER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SENT_DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SENT_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SHORTCUT_NAME_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SHORTCUT_NAME_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SIZE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SIZE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SPREADSHEET_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SPREADSHEET_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_STATUS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_STATUS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SUB_CLASS {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SUB_CLASS", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SUB_CLASS_DESCRIPTION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SUB_CLASS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_SUBJECT {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_SUBJECT", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_TARGET_PROPERTIES_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_TARGET_PROPERTIES_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_TITLE {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_TITLE", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_TO {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_TO", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_TRUE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_TRUE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_TYPE_DESCRIPTION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_TYPE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_TYPES_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_TYPES_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_UP_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_UP_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_URL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_URL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_VERSION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_VERSION", resourceCulture);
            }
        }
    }
}
