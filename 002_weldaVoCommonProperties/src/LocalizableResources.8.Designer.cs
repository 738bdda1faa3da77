namespace weldaVo.Common.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class LocalizableResources {
        
        public static string MANAGE_ATTACHMENTS_TOOLTIP {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_APPLY_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_APPLY_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_APPLYING_CHANGES_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_APPLYING_CHANGES_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_CANCEL_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_CANCEL_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_CLOSE_TOOLTIP {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_CLOSE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_DEFAULT_TITLE_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_DEFAULT_TITLE_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_ITEMS_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_ITEMS_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_LIST_TITLE_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_LIST_TITLE_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_MAXIMIZE_TOOLTIP {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_MAXIMIZE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_MINIMIZE_TOOLTIP {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_MINIMIZE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_MOVEDOWN_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_MOVEDOWN_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_MOVETOBOTTOM_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_MOVETOBOTTOM_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_MOVETOTOP_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_MOVETOTOP_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_MOVEUP_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_MOVEUP_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_RENAME_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_RENAME_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_RESET_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_RESET_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS_WINDOW_RESTORE_TOOLTIP {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS_WINDOW_RESTORE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string MAP_SUBFOLDERS_WARNING {
            get {
                return ResourceManager.GetString("MAP_SUBFOLDERS_WARNING", resourceCulture);
            }
        }
        
        public static string MARKED_AS_FINAL {
            get {
                return ResourceManager.GetString("MARKED_AS_FINAL", resourceCulture);
            }
        }
        
        public static string MESSAGE_CHECKUPDATES_FAILED {
            get {
                return ResourceManager.GetString("MESSAGE_CHECKUPDATES_FAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_INSTALL_FAILED_INSUFFICIENT_NET {
            get {
                return ResourceManager.GetString("MESSAGE_INSTALL_FAILED_INSUFFICIENT_NET", resourceCulture);
            }
        }
        
        public static string MESSAGE_INSTALL_FAILED_INVALID_OFFICE {
            get {
                return ResourceManager.GetString("MESSAGE_INSTALL_FAILED_INVALID_OFFICE", resourceCulture);
            }
        }
        
        public static string MESSAGE_INSTALL_FAILED_INVALID_OS {
            get {
                return ResourceManager.GetString("MESSAGE_INSTALL_FAILED_INVALID_OS", resourceCulture);
            }
        }
        
        public static string MESSAGE_INSTALL_FAILED_MISSING_WEBVIEW2 {
            get {
                return ResourceManager.GetString("MESSAGE_INSTALL_FAILED_MISSING_WEBVIEW2", resourceCulture);
            }
        }
        
        public static string MESSAGE_INSTALL_FAILED_OFFICE_BITNESS_MISMATCH {
            get {
                return ResourceManager.GetString("MESSAGE_INSTALL_FAILED_OFFICE_BITNESS_MISMATCH", resourceCulture);
            }
        }
        
        public static string MESSAGE_SWITCHING_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_SWITCHING_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_UPDATE_SUCCEDDED {
            get {
                return ResourceManager.GetString("MESSAGE_UPDATE_SUCCEDDED", resourceCulture);
            }
        }
        
        public static string MESSAGE_UPTODATE {
            get {
                return ResourceManager.GetString("MESSAGE_UPTODATE", resourceCulture);
            }
        }
        
        public static string MESSAGE_WDW_UPDATE_SUCCEDDED {
            get {
                return ResourceManager.GetString("MESSAGE_WDW_UPDATE_SUCCEDDED", resourceCulture);
            }
        }
        
        public static string MICROSOFT_365_FOR_THE_DESKTOP {
            get {
                return ResourceManager.GetString("MICROSOFT_365_FOR_THE_DESKTOP", resourceCulture);
            }
        }
        
        public static string MISSING_REQUIRED_FIELDS {
            get {
                return ResourceManager.GetString("MISSING_REQUIRED_FIELDS", resourceCulture);
            }
        }
        
        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        public static string MP_ACCESSDB {
            get {
                return ResourceManager.GetString("MP_ACCESSDB", resourceCulture);
            }
        }
        
        public static string MP_CSV {
            get {
                return ResourceManager.GetString("MP_CSV", resourceCulture);
            }
        }
        
        public static string MP_HTML {
            get {
                return ResourceManager.GetString("MP_HTML", resourceCulture);
            }
        }
        
        public static string MP_MPP {
            get {
                return ResourceManager.GetString("MP_MPP", resourceCulture);
            }
        }
        
        public static string MP_MPT {
            get {
                return ResourceManager.GetString("MP_MPT", resourceCulture);
            }
        }
        
        public static string MP_PDATABASE {
            get {
                return ResourceManager.GetString("MP_PDATABASE", resourceCulture);
            }
        }
        
        public static string MP_PROJ98 {
            get {
                return ResourceManager.GetString("MP_PROJ98", resourceCulture);
            }
        }
        
        public static string MP_PROJECT98 {
            get {
                return ResourceManager.GetString("MP_PROJECT98", resourceCulture);
            }
        }
        
        public static string MP_TEXT {
            get {
                return ResourceManager.GetString("MP_TEXT", resourceCulture);
            }
        }
        
        public static string MP_XLPIVOT {
            get {
                return ResourceManager.GetString("MP_XLPIVOT", resourceCulture);
            }
        }
        
        public static string MP_XLWB {
            get {
                return ResourceManager.GetString("MP_XLWB", resourceCulture);
            }
        }
        
        public static string MP_XML {
            get {
                return ResourceManager.GetString("MP_XML", resourceCulture);
            }
        }
        
        public static string Msg_DistributionList_Warning {
            get {
                return ResourceManager.GetString("Msg_DistributionList_Warning", resourceCulture);
            }
        }
        
        public static string Msg_Invalid_Email_Format {
            get {
                return ResourceManager.GetString("Msg_Invalid_Email_Format", resourceCulture);
            }
        }
        
        public static string MSG_INVALID_PAGE_NO {
            get {
                return ResourceManager.GetString("MSG_INVALID_PAGE_NO", resourceCulture);
            }
        }
        
        public static string MSG_NOT_ALLOWEDIT {
            get {
                return ResourceManager.GetString("MSG_NOT_ALLOWEDIT", resourceCulture);
            }
        }
        
        public static string MSG_NOTVALID_OP_4_SELECTION {
            get {
                return ResourceManager.GetString("MSG_NOTVALID_OP_4_SELECTION", resourceCulture);
            }
        }
        
        public static string MSG_PASSWORD_PROTECTED {
            get {
                return ResourceManager.GetString("MSG_PASSWORD_PROTECTED", resourceCulture);
            }
        }
        
        public static string MSG_REMOVE_PWD {
            get {
                return ResourceManager.GetString("MSG_REMOVE_PWD", resourceCulture);
            }
        }
        
        public static string msgBCCInformation {
            get {
                return ResourceManager.GetString("msgBCCInformation", resourceCulture);
            }
        }
        
        public static string msgBCCInformation2 {
            get {
                return ResourceManager.GetString("msgBCCInformation2", resourceCulture);
            }
        }
        
        public static string MSGBOX_CAPTION_ERROR {
            get {
                return ResourceManager.GetString("MSGBOX_CAPTION_ERROR", resourceCulture);
            }
        }
        
        public static string msgCannotFileEmail {
            get {
                return ResourceManager.GetString("msgCannotFileEmail", resourceCulture);
            }
        }
        
        public static string msgEmailCannotBeFiled {
            get {
                return ResourceManager.GetString("msgEmailCannotBeFiled", resourceCulture);
            }
        }
        
        public static string msgError {
            get {
                return ResourceManager.GetString("msgError", resourceCulture);
            }
        }
        
        public static string msgFilingDate {
            get {
                return ResourceManager.GetString("msgFilingDate", resourceCulture);
            }
        }
        
        public static string msgFilingFailed {
            get {
                return ResourceManager.GetString("msgFilingFailed", resourceCulture);
            }
        }
        
        public static string msgFilingLocation {
            get {
                return ResourceManager.GetString("msgFilingLocation", resourceCulture);
            }
        }
        
        public static string msgFilingRecovery {
            get {
                return ResourceManager.GetString("msgFilingRecovery", resourceCulture);
            }
        }
        
        public static string msgFilingStatus {
            get {
                return ResourceManager.GetString("msgFilingStatus", resourceCulture);
            }
        }
        
        public static string msgLocationsCouldNotBeResolved {
            get {
                return ResourceManager.GetString("msgLocationsCouldNotBeResolved", resourceCulture);
            }
        }
        
        public static string msgNoItemsForSearch {
            get {
                return ResourceManager.GetString("msgNoItemsForSearch", resourceCulture);
            }
        }
        
        public static string msgUnableCreateLog {
            get {
                return ResourceManager.GetString("msgUnableCreateLog", resourceCulture);
            }
        }
        
        public static string MY_FILED_EMAILS {
            get {
                return ResourceManager.GetString("MY_FILED_EMAILS", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_AUTHOR_OPERATOR_F_BY_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_AUTHOR_OPERATOR_F_BY_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_AUTHOR_OPERATOR_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_AUTHOR_OPERATOR_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_IN_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_IN_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ACTIVITY_DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ACTIVITY_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADD_CRITERIA_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADD_CRITERIA_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADD_EDIT_USERS_VIEW_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADD_EDIT_USERS_VIEW_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADD_USER_GROUPS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADD_USER_GROUPS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_CLIENT_NAME_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_CLIENT_NAME_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_CONTAINS_EXAC_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_CONTAINS_EXAC_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_CONTAINS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_CONTAINS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_D_N_CONTAINS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_D_N_CONTAINS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_FOLDER_NAME_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_FOLDER_NAME_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_SEARCH_ENTER_NM_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_SEARCH_ENTER_NM_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_SEARCH_ENTER_NM_M_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_SEARCH_ENTER_NM_M_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_SEARCH_ENTER_TXT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_SEARCH_ENTER_TXT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_SEARCH_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_SEARCH_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ADVANCED_TITLE_SUBJECT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ADVANCED_TITLE_SUBJECT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_AFTER_DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_AFTER_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ALWAYS_USE_AUTHOR_TOOLTIP {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ALWAYS_USE_AUTHOR_TOOLTIP", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_ANY_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_ANY_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_AUTHOR_DESCRIPTION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_AUTHOR_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_AUTHOR_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_AUTHOR_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BACK_TO_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BACK_TO_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BCC_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BCC_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BCC_LOWER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BCC_LOWER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BEFORE_DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BEFORE_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BETWEEN_DATE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BETWEEN_DATE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BETWEEN_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BETWEEN_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BODY_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BODY_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BOTTOM_BAR_FILE_TYPE_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BOTTOM_BAR_FILE_TYPE_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_BROKEN_WARNING_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_BROKEN_WARNING_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CANCEL_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CANCEL_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CATEGORIES_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CATEGORIES_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CC_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CC_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CC_LOWER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CC_LOWER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CHECK_SEARCH_SPELLING_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CHECK_SEARCH_SPELLING_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CHECK_TOP5_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CHECK_TOP5_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CHECKED_OUT_BY_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CHECKED_OUT_BY_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CHECKED_OUT_IN_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CHECKED_OUT_IN_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CHECKED_OUT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CHECKED_OUT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CHECKOUT_LOCATION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CHECKOUT_LOCATION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CLASS_DESCRIPTION {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CLASS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CLASS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CLASS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CLIENT_ID {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CLIENT_ID", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CLIENT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CLIENT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CLIENTS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CLIENTS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CLOSE_TAB_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CLOSE_TAB_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_COMMENT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_COMMENT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CREATED_DATE {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CREATED_DATE", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CURRENT_USER_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CURRENT_USER_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM1_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM1_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM1_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM1_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM10_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM10_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM10_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM10_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM11_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM11_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM11_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM11_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM12_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM12_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM12_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM12_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM13_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM13_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM13_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM13_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM14_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM14_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM14_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM14_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM15_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM15_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM15_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM15_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM16_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM16_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM16_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM16_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM17_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM17_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM17_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM17_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM18_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM18_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM18_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM18_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM19_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM19_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM19_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM19_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM2_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM2_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM2_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM2_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM20_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM20_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM20_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM20_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM21_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM21_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM21_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM21_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM22_DESCRIPTION_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM22_DESCRIPTION_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_CUSTOM22_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_CUSTOM22_LABEL", resourceCulture);
            }
        }
    }
}
