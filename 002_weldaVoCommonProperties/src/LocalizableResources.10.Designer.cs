namespace weldaVo.Common.Properties {
    public partial class LocalizableResources {
        
        public static string NATIVE_FILE_PICKER_VIEW_LOCATIONS_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_VIEW_LOCATIONS_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_VIEW_SECURITY_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_VIEW_SECURITY_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_WORK_OFFLINE_TEXT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_WORK_OFFLINE_TEXT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_WORKING_ON_IT_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_WORKING_ON_IT_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_WORKSPACE_ID_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_WORKSPACE_ID_LABEL", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_WORKSPACE_NAME {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_WORKSPACE_NAME", resourceCulture);
            }
        }
        
        public static string NATIVE_FILE_PICKER_WORKSPACES_LABEL {
            get {
                return ResourceManager.GetString("NATIVE_FILE_PICKER_WORKSPACES_LABEL", resourceCulture);
            }
        }
        
        public static string NEW_DOCUMENT_PROPERTIES {
            get {
                return ResourceManager.GetString("NEW_DOCUMENT_PROPERTIES", resourceCulture);
            }
        }
        
        public static string NEW_INTERFACE {
            get {
                return ResourceManager.GetString("NEW_INTERFACE", resourceCulture);
            }
        }
        
        public static string NEW_INTERFACE_OK {
            get {
                return ResourceManager.GetString("NEW_INTERFACE_OK", resourceCulture);
            }
        }
        
        public static string NewDocument {
            get {
                return ResourceManager.GetString("NewDocument", resourceCulture);
            }
        }
        
        public static string NewLocationGroup {
            get {
                return ResourceManager.GetString("NewLocationGroup", resourceCulture);
            }
        }
        
        public static string NewVersion {
            get {
                return ResourceManager.GetString("NewVersion", resourceCulture);
            }
        }
        
        public static string NFP_AdditionalSearchHelp {
            get {
                return ResourceManager.GetString("NFP_AdditionalSearchHelp", resourceCulture);
            }
        }
        
        public static string NFP_AndTextSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_AndTextSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_AsteriskTextSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_AsteriskTextSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_AtSymbolBasicSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_AtSymbolBasicSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_Basic_Search_Operators {
            get {
                return ResourceManager.GetString("NFP_Basic_Search_Operators", resourceCulture);
            }
        }
        
        public static string NFP_BracketTextSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_BracketTextSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_DoubleQuoteSymbolBasicSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_DoubleQuoteSymbolBasicSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_EXCEEDS_NUMERIC_LIMIT_TEXT {
            get {
                return ResourceManager.GetString("NFP_EXCEEDS_NUMERIC_LIMIT_TEXT", resourceCulture);
            }
        }

        public static string NFP_GreaterThanNumericSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_GreaterThanNumericSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_GROUP_USER_LIST_FIND_MEMBERS {
            get {
                return ResourceManager.GetString("NFP_GROUP_USER_LIST_FIND_MEMBERS", resourceCulture);
            }
        }

        public static string NFP_GROUP_USER_LIST_IN_GROUP {
            get {
                return ResourceManager.GetString("NFP_GROUP_USER_LIST_IN_GROUP", resourceCulture);
            }
        }
        
        public static string NFP_LessThanNumericMarkTextSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_LessThanNumericMarkTextSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_LOCATION_NOT_AVAILABLE_BOTTOM_TEXT {
            get {
                return ResourceManager.GetString("NFP_LOCATION_NOT_AVAILABLE_BOTTOM_TEXT", resourceCulture);
            }
        }
        
        public static string NFP_LOCATION_NOT_AVAILABLE_DIALOG_TITLE_TEXT {
            get {
                return ResourceManager.GetString("NFP_LOCATION_NOT_AVAILABLE_DIALOG_TITLE_TEXT", resourceCulture);
            }
        }
        
        public static string NFP_LOCATION_NOT_AVAILABLE_INFO_NOT_AVAL_TEXT {
            get {
                return ResourceManager.GetString("NFP_LOCATION_NOT_AVAILABLE_INFO_NOT_AVAL_TEXT", resourceCulture);
            }
        }
        
        public static string NFP_LOCATION_NOT_AVAILABLE_TEXT {
            get {
                return ResourceManager.GetString("NFP_LOCATION_NOT_AVAILABLE_TEXT", resourceCulture);
            }
        }
        
        public static string NFP_MinuSignNumericSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_MinuSignNumericSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_NearRnTextSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_NearRnTextSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_NotTextSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_NotTextSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_NumberSymbolBasicSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_NumberSymbolBasicSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_NumericSearchOperators {
            get {
                return ResourceManager.GetString("NFP_NumericSearchOperators", resourceCulture);
            }
        }
        
        public static string NFP_OrTextSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_OrTextSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_QuestionMarkTextSeachOprHelpText {
            get {
                return ResourceManager.GetString("NFP_QuestionMarkTextSeachOprHelpText", resourceCulture);
            }
        }
        
        public static string NFP_SEARCH_KEYWORD_DESCRIPTION {
            get {
                return ResourceManager.GetString("NFP_SEARCH_KEYWORD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NFP_SEARCH_KEYWORD_FR {
            get {
                return ResourceManager.GetString("NFP_SEARCH_KEYWORD_FR", resourceCulture);
            }
        }
        
        public static string NFP_SEARCH_KEYWORD_FROM {
            get {
                return ResourceManager.GetString("NFP_SEARCH_KEYWORD_FROM", resourceCulture);
            }
        }
        
        public static string NFP_SEARCH_KEYWORD_KEYWORD {
            get {
                return ResourceManager.GetString("NFP_SEARCH_KEYWORD_KEYWORD", resourceCulture);
            }
        }
        
        public static string NFP_SEARCH_KEYWORD_SUBJECT {
            get {
                return ResourceManager.GetString("NFP_SEARCH_KEYWORD_SUBJECT", resourceCulture);
            }
        }
        
        public static string NFP_SEARCH_KEYWORD_TITLE {
            get {
                return ResourceManager.GetString("NFP_SEARCH_KEYWORD_TITLE", resourceCulture);
            }
        }
        
        public static string NFP_SEARCH_KEYWORD_TO {
            get {
                return ResourceManager.GetString("NFP_SEARCH_KEYWORD_TO", resourceCulture);
            }
        }
        
        public static string NFP_SEARCH_TEXT {
            get {
                return ResourceManager.GetString("NFP_SEARCH_TEXT", resourceCulture);
            }
        }
        
        public static string NFP_SearchTips_Title {
            get {
                return ResourceManager.GetString("NFP_SearchTips_Title", resourceCulture);
            }
        }
        
        public static string NFP_SearchTipsHelpText {
            get {
                return ResourceManager.GetString("NFP_SearchTipsHelpText", resourceCulture);
            }
        }
        
        public static string NFP_SPM_ALLOWED_USERS {
            get {
                return ResourceManager.GetString("NFP_SPM_ALLOWED_USERS", resourceCulture);
            }
        }
        
        public static string NFP_SPM_DEFAULT_ACCESS {
            get {
                return ResourceManager.GetString("NFP_SPM_DEFAULT_ACCESS", resourceCulture);
            }
        }
        
        public static string NFP_SPM_EXCLUDED_USERS {
            get {
                return ResourceManager.GetString("NFP_SPM_EXCLUDED_USERS", resourceCulture);
            }
        }
        
        public static string NFP_SPM_EXCLUSIONS_DESCRIPTION {
            get {
                return ResourceManager.GetString("NFP_SPM_EXCLUSIONS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NFP_SPM_EXCLUSIONS_LABEL {
            get {
                return ResourceManager.GetString("NFP_SPM_EXCLUSIONS_LABEL", resourceCulture);
            }
        }
        
        public static string NFP_SPM_EXCLUSIONS_LABEL_SHORT {
            get {
                return ResourceManager.GetString("NFP_SPM_EXCLUSIONS_LABEL_SHORT", resourceCulture);
            }
        }
        
        public static string NFP_SPM_EXCLUSIONS_PUBLIC_DESCRIPTION {
            get {
                return ResourceManager.GetString("NFP_SPM_EXCLUSIONS_PUBLIC_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NFP_SPM_EXCLUSIONS_VIEW_DESCRIPTION {
            get {
                return ResourceManager.GetString("NFP_SPM_EXCLUSIONS_VIEW_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NFP_SPM_PRIVATE_DESCRIPTION {
            get {
                return ResourceManager.GetString("NFP_SPM_PRIVATE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NFP_SPM_RESTRICTED_DESCRIPTION {
            get {
                return ResourceManager.GetString("NFP_SPM_RESTRICTED_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NFP_SPM_RESTRICTED_LABEL {
            get {
                return ResourceManager.GetString("NFP_SPM_RESTRICTED_LABEL", resourceCulture);
            }
        }
        
        public static string NFP_SPM_RESTRICTED_PUBLIC_DESCRIPTION {
            get {
                return ResourceManager.GetString("NFP_SPM_RESTRICTED_PUBLIC_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NFP_SPM_RESTRICTED_VIEW_DESCRIPTION {
            get {
                return ResourceManager.GetString("NFP_SPM_RESTRICTED_VIEW_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string NFP_SPM_SECURITY_POLICY_MANAGER {
            get {
                return ResourceManager.GetString("NFP_SPM_SECURITY_POLICY_MANAGER", resourceCulture);
            }
        }
        
        public static string NFP_TextSearchOperators {
            get {
                return ResourceManager.GetString("NFP_TextSearchOperators", resourceCulture);
            }
        }
        
        public static string NFP_TOOLBAR_SEARCH_RESULTS_TEXT {
            get {
                return ResourceManager.GetString("NFP_TOOLBAR_SEARCH_RESULTS_TEXT", resourceCulture);
            }
        }
        
        public static string NGC_IDS_COAUTHORING_DISABLE {
            get {
                return ResourceManager.GetString("NGC_IDS_COAUTHORING_DISABLE", resourceCulture);
            }
        }
        
        public static string NGC_IDS_COAUTHORING_DISABLE_TOOLTIP {
            get {
                return ResourceManager.GetString("NGC_IDS_COAUTHORING_DISABLE_TOOLTIP", resourceCulture);
            }
        }

        public static string NGC_IDS_COAUTHORING_ENABLE {
            get {
                return ResourceManager.GetString("NGC_IDS_COAUTHORING_ENABLE", resourceCulture);
            }
        }
        
        public static string NGC_IDS_COAUTHORING_ENABLE_TOOLTIP {
            get {
                return ResourceManager.GetString("NGC_IDS_COAUTHORING_ENABLE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string NO_ITEMS_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_ITEMS_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_LIBRARY_DOCUMENT_WATERMARK_TEXT {
            get {
                return ResourceManager.GetString("NO_LIBRARY_DOCUMENT_WATERMARK_TEXT", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NoResultsFound {
            get {
                return ResourceManager.GetString("NoResultsFound", resourceCulture);
            }
        }
        
        public static string NOT_SUPPORTED_ADVANCED_SEARCH_TERM {
            get {
                return ResourceManager.GetString("NOT_SUPPORTED_ADVANCED_SEARCH_TERM", resourceCulture);
            }
        }
        
        public static string NUM_EMAILS {
            get {
                return ResourceManager.GetString("NUM_EMAILS", resourceCulture);
            }
        }
        
        public static string OFF_ALL_WEB_PAGES_EXTENSIONS {
            get {
                return ResourceManager.GetString("OFF_ALL_WEB_PAGES_EXTENSIONS", resourceCulture);
            }
        }
        
        public static string OFFLINE_SEARCH_BAR_WATERMARK_CLIENTS {
            get {
                return ResourceManager.GetString("OFFLINE_SEARCH_BAR_WATERMARK_CLIENTS", resourceCulture);
            }
        }
        
        public static string OFFLINE_SEARCH_BAR_WATERMARK_DOC {
            get {
                return ResourceManager.GetString("OFFLINE_SEARCH_BAR_WATERMARK_DOC", resourceCulture);
            }
        }
        
        public static string OFFLINE_SEARCH_BAR_WATERMARK_DOCS_EMAILS {
            get {
                return ResourceManager.GetString("OFFLINE_SEARCH_BAR_WATERMARK_DOCS_EMAILS", resourceCulture);
            }
        }
        
        public static string OFFLINE_SEARCH_BAR_WATERMARK_EMAILS {
            get {
                return ResourceManager.GetString("OFFLINE_SEARCH_BAR_WATERMARK_EMAILS", resourceCulture);
            }
        }
        
        public static string OFFLINE_SEARCH_BAR_WATERMARK_FOLDERS {
            get {
                return ResourceManager.GetString("OFFLINE_SEARCH_BAR_WATERMARK_FOLDERS", resourceCulture);
            }
        }
        
        public static string OFFLINE_SEARCH_BAR_WATERMARK_WORKSPACE_NO_TITLE {
            get {
                return ResourceManager.GetString("OFFLINE_SEARCH_BAR_WATERMARK_WORKSPACE_NO_TITLE", resourceCulture);
            }
        }
        
        public static string OFFLINE_SEARCH_BAR_WATERMARK_WORKSPACES {
            get {
                return ResourceManager.GetString("OFFLINE_SEARCH_BAR_WATERMARK_WORKSPACES", resourceCulture);
            }
        }
        
        public static string OfflineProgress {
            get {
                return ResourceManager.GetString("OfflineProgress", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OL_EMAIL_FILING_FAILURES_FOLDER {
            get {
                return ResourceManager.GetString("OL_EMAIL_FILING_FAILURES_FOLDER", resourceCulture);
            }
        }
        
        public static string OL_FILE_NOW_MENUTEXT {
            get {
                return ResourceManager.GetString("OL_FILE_NOW_MENUTEXT", resourceCulture);
            }
        }
        
        public static string OL_LARGE_FILE_SIZE_EXCEEDED {
            get {
                return ResourceManager.GetString("OL_LARGE_FILE_SIZE_EXCEEDED", resourceCulture);
            }
        }
        
        public static string OL_RETRY_FILING_MENUTEXT {
            get {
                return ResourceManager.GetString("OL_RETRY_FILING_MENUTEXT", resourceCulture);
            }
        }
        
        public static string OL_SHOW_FILING_ERRORS_MENU {
            get {
                return ResourceManager.GetString("OL_SHOW_FILING_ERRORS_MENU", resourceCulture);
            }
        }
        
        public static string OL_SHOW_FILING_ERRORS_TOOLTIP {
            get {
                return ResourceManager.GetString("OL_SHOW_FILING_ERRORS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string OL_SHOW_FILING_FAILURES_ERROR {
            get {
                return ResourceManager.GetString("OL_SHOW_FILING_FAILURES_ERROR", resourceCulture);
            }
        }
        
        public static string OL_UPDATING_MESSAGES {
            get {
                return ResourceManager.GetString("OL_UPDATING_MESSAGES", resourceCulture);
            }
        }
        
        public static string OP_COPY {
            get {
                return ResourceManager.GetString("OP_COPY", resourceCulture);
            }
        }
        
        public static string OP_OPEN {
            get {
                return ResourceManager.GetString("OP_OPEN", resourceCulture);
            }
        }
        
        public static string OP_SELECT {
            get {
                return ResourceManager.GetString("OP_SELECT", resourceCulture);
            }
        }
        
        public static string OPEN_DOCUMENT_TEXT {
            get {
                return ResourceManager.GetString("OPEN_DOCUMENT_TEXT", resourceCulture);
            }
        }
        
        public static string outFW {
            get {
                return ResourceManager.GetString("outFW", resourceCulture);
            }
        }
        
        public static string Outlook_Attachment_Size_Waring {
            get {
                return ResourceManager.GetString("Outlook_Attachment_Size_Waring", resourceCulture);
            }
        }
        
        public static string OUTLOOK_LARGE_SELECTION_WARNNING_CHECKBOX_CAPTION {
            get {
                return ResourceManager.GetString("OUTLOOK_LARGE_SELECTION_WARNNING_CHECKBOX_CAPTION", resourceCulture);
            }
        }
        
        public static string OutlookAppName {
            get {
                return ResourceManager.GetString("OutlookAppName", resourceCulture);
            }
        }
        
        public static string outRE {
            get {
                return ResourceManager.GetString("outRE", resourceCulture);
            }
        }
        
        public static string Owner {
            get {
                return ResourceManager.GetString("Owner", resourceCulture);
            }
        }
        
        public static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        public static string PDF_FILES {
            get {
                return ResourceManager.GetString("PDF_FILES", resourceCulture);
            }
        }
        
        public static string PJ_BINARY_WORKBOOK {
            get {
                return ResourceManager.GetString("PJ_BINARY_WORKBOOK", resourceCulture);
            }
        }
        
        public static string PJ_CSV {
            get {
                return ResourceManager.GetString("PJ_CSV", resourceCulture);
            }
        }
        
        public static string PJ_FILTER_PROJECT {
            get {
                return ResourceManager.GetString("PJ_FILTER_PROJECT", resourceCulture);
            }
        }
        
        public static string PJ_PROJECT {
            get {
                return ResourceManager.GetString("PJ_PROJECT", resourceCulture);
            }
        }
        
        public static string PJ_PROJECT_2007 {
            get {
                return ResourceManager.GetString("PJ_PROJECT_2007", resourceCulture);
            }
        }
        
        public static string PJ_PROJECTS {
            get {
                return ResourceManager.GetString("PJ_PROJECTS", resourceCulture);
            }
        }
        
        public static string PJ_TEMPLATE {
            get {
                return ResourceManager.GetString("PJ_TEMPLATE", resourceCulture);
            }
        }
        
        public static string PJ_TEMPLATE_2007 {
            get {
                return ResourceManager.GetString("PJ_TEMPLATE_2007", resourceCulture);
            }
        }
        
        public static string PJ_TEMPLATES {
            get {
                return ResourceManager.GetString("PJ_TEMPLATES", resourceCulture);
            }
        }
        
        public static string PJ_TEXT {
            get {
                return ResourceManager.GetString("PJ_TEXT", resourceCulture);
            }
        }
        
        public static string PJ_WORKBOOK {
            get {
                return ResourceManager.GetString("PJ_WORKBOOK", resourceCulture);
            }
        }
        
        public static string PJ_WORKBOOK2003 {
            get {
                return ResourceManager.GetString("PJ_WORKBOOK2003", resourceCulture);
            }
        }
        
        public static string PNG_FILTER {
            get {
                return ResourceManager.GetString("PNG_FILTER", resourceCulture);
            }
        }
        
        public static string POWERED_BY {
            get {
                return ResourceManager.GetString("POWERED_BY", resourceCulture);
            }
        }
        
        public static string POWERPOINT_DEFAULT_APPLICATION_CAPTION {
            get {
                return ResourceManager.GetString("POWERPOINT_DEFAULT_APPLICATION_CAPTION", resourceCulture);
            }
        }
        
        public static string POWERPOINT_INSERTLINK_ERROR {
            get {
                return ResourceManager.GetString("POWERPOINT_INSERTLINK_ERROR", resourceCulture);
            }
        }
        
        public static string PP_ADDIN {
            get {
                return ResourceManager.GetString("PP_ADDIN", resourceCulture);
            }
        }
        
        public static string PP_ADDIN_12 {
            get {
                return ResourceManager.GetString("PP_ADDIN_12", resourceCulture);
            }
        }
        
        public static string PP_ADDIN_97 {
            get {
                return ResourceManager.GetString("PP_ADDIN_97", resourceCulture);
            }
        }
        
        public static string PP_BMP {
            get {
                return ResourceManager.GetString("PP_BMP", resourceCulture);
            }
        }
        
        public static string PP_EMF {
            get {
                return ResourceManager.GetString("PP_EMF", resourceCulture);
            }
        }
        
        public static string PP_GIF {
            get {
                return ResourceManager.GetString("PP_GIF", resourceCulture);
            }
        }
        
        public static string PP_HTML {
            get {
                return ResourceManager.GetString("PP_HTML", resourceCulture);
            }
        }
        
        public static string PP_JPEG {
            get {
                return ResourceManager.GetString("PP_JPEG", resourceCulture);
            }
        }
        
        public static string PP_MACRO_PRESENTATION_12 {
            get {
                return ResourceManager.GetString("PP_MACRO_PRESENTATION_12", resourceCulture);
            }
        }
        
        public static string PP_MACRO_SHOW_12 {
            get {
                return ResourceManager.GetString("PP_MACRO_SHOW_12", resourceCulture);
            }
        }
        
        public static string PP_MACRO_TEMPLATE_12 {
            get {
                return ResourceManager.GetString("PP_MACRO_TEMPLATE_12", resourceCulture);
            }
        }
        
        public static string PP_METAFILE {
            get {
                return ResourceManager.GetString("PP_METAFILE", resourceCulture);
            }
        }
        
        public static string PP_MPEG {
            get {
                return ResourceManager.GetString("PP_MPEG", resourceCulture);
            }
        }
        
        public static string PP_NORMAL {
            get {
                return ResourceManager.GetString("PP_NORMAL", resourceCulture);
            }
        }
        
        public static string PP_ODP {
            get {
                return ResourceManager.GetString("PP_ODP", resourceCulture);
            }
        }
        
        public static string PP_OFFICE_THEME {
            get {
                return ResourceManager.GetString("PP_OFFICE_THEME", resourceCulture);
            }
        }
        
        public static string PP_PICTURE_PPTX {
            get {
                return ResourceManager.GetString("PP_PICTURE_PPTX", resourceCulture);
            }
        }
        
        public static string PP_PNG {
            get {
                return ResourceManager.GetString("PP_PNG", resourceCulture);
            }
        }
        
        public static string PP_POWERPOINT_95 {
            get {
                return ResourceManager.GetString("PP_POWERPOINT_95", resourceCulture);
            }
        }
        
        public static string PP_POWERPOINT_9795 {
            get {
                return ResourceManager.GetString("PP_POWERPOINT_9795", resourceCulture);
            }
        }
        
        public static string PP_POWERPOINT4 {
            get {
                return ResourceManager.GetString("PP_POWERPOINT4", resourceCulture);
            }
        }
        
        public static string PP_PRES_FOR_REVIEW {
            get {
                return ResourceManager.GetString("PP_PRES_FOR_REVIEW", resourceCulture);
            }
        }
        
        public static string PP_PRESENTATION_12 {
            get {
                return ResourceManager.GetString("PP_PRESENTATION_12", resourceCulture);
            }
        }
        
        public static string PP_PRESENTATION_97 {
            get {
                return ResourceManager.GetString("PP_PRESENTATION_97", resourceCulture);
            }
        }
        
        public static string PP_PRESENTATION_97_2000 {
            get {
                return ResourceManager.GetString("PP_PRESENTATION_97_2000", resourceCulture);
            }
        }
        
        public static string PP_PUBLISH_HANDOUTS {
            get {
                return ResourceManager.GetString("PP_PUBLISH_HANDOUTS", resourceCulture);
            }
        }
        
        public static string PP_PUBLISH_NOTESPAGES {
            get {
                return ResourceManager.GetString("PP_PUBLISH_NOTESPAGES", resourceCulture);
            }
        }
        
        public static string PP_PUBLISH_OUTLINEOVERVIEW {
            get {
                return ResourceManager.GetString("PP_PUBLISH_OUTLINEOVERVIEW", resourceCulture);
            }
        }
        
        public static string PP_PUBLISH_SLIDES {
            get {
                return ResourceManager.GetString("PP_PUBLISH_SLIDES", resourceCulture);
            }
        }
        
        public static string PP_RTF {
            get {
                return ResourceManager.GetString("PP_RTF", resourceCulture);
            }
        }
        
        public static string PP_SHOW {
            get {
                return ResourceManager.GetString("PP_SHOW", resourceCulture);
            }
        }
        
        public static string PP_SHOW_12 {
            get {
                return ResourceManager.GetString("PP_SHOW_12", resourceCulture);
            }
        }
        
        public static string PP_SHOW_97 {
            get {
                return ResourceManager.GetString("PP_SHOW_97", resourceCulture);
            }
        }
        
        public static string PP_STRICT_OPENXML {
            get {
                return ResourceManager.GetString("PP_STRICT_OPENXML", resourceCulture);
            }
        }
        
        public static string PP_TEMPLATE {
            get {
                return ResourceManager.GetString("PP_TEMPLATE", resourceCulture);
            }
        }
        
        public static string PP_TEMPLATE_12 {
            get {
                return ResourceManager.GetString("PP_TEMPLATE_12", resourceCulture);
            }
        }
        
        public static string PP_TEMPLATE_97 {
            get {
                return ResourceManager.GetString("PP_TEMPLATE_97", resourceCulture);
            }
        }
        
        public static string PP_THEME_12 {
            get {
                return ResourceManager.GetString("PP_THEME_12", resourceCulture);
            }
        }
        
        public static string PP_TIF_12 {
            get {
                return ResourceManager.GetString("PP_TIF_12", resourceCulture);
            }
        }
        
        public static string PP_TIFF {
            get {
                return ResourceManager.GetString("PP_TIFF", resourceCulture);
            }
        }
        
        public static string PP_WMV {
            get {
                return ResourceManager.GetString("PP_WMV", resourceCulture);
            }
        }
        
        public static string PP_XML_12 {
            get {
                return ResourceManager.GetString("PP_XML_12", resourceCulture);
            }
        }
        
        public static string PPT_ADDIN_EXTENSIONS {
            get {
                return ResourceManager.GetString("PPT_ADDIN_EXTENSIONS", resourceCulture);
            }
        }
        
        public static string PPT_ALL_OUTLINES_EXTENSIONS {
            get {
                return ResourceManager.GetString("PPT_ALL_OUTLINES_EXTENSIONS", resourceCulture);
            }
        }
        
        public static string PPT_FILTER_ADDINS {
            get {
                return ResourceManager.GetString("PPT_FILTER_ADDINS", resourceCulture);
            }
        }
        
        public static string PPT_FILTER_ALL_FILES {
            get {
                return ResourceManager.GetString("PPT_FILTER_ALL_FILES", resourceCulture);
            }
        }
        
        public static string PPT_FILTER_ALL_OUTLINES {
            get {
                return ResourceManager.GetString("PPT_FILTER_ALL_OUTLINES", resourceCulture);
            }
        }
        
        public static string PPT_FILTER_OPENDOC_PRES {
            get {
                return ResourceManager.GetString("PPT_FILTER_OPENDOC_PRES", resourceCulture);
            }
        }
        
        public static string PPT_FILTER_PRESENATIONS {
            get {
                return ResourceManager.GetString("PPT_FILTER_PRESENATIONS", resourceCulture);
            }
        }
        
        public static string PPT_FILTER_TEMPLATES {
            get {
                return ResourceManager.GetString("PPT_FILTER_TEMPLATES", resourceCulture);
            }
        }
        
        public static string PPT_OPENDOC_PRES_EXTENSIONS {
            get {
                return ResourceManager.GetString("PPT_OPENDOC_PRES_EXTENSIONS", resourceCulture);
            }
        }
        
        public static string PPT_PRESENTATION_EXTENSIONS {
            get {
                return ResourceManager.GetString("PPT_PRESENTATION_EXTENSIONS", resourceCulture);
            }
        }
        
        public static string PPT_TEMPLATES_EXTENSIONS {
            get {
                return ResourceManager.GetString("PPT_TEMPLATES_EXTENSIONS", resourceCulture);
            }
        }
        
        public static string PREFERRED_LIBRARY {
            get {
                return ResourceManager.GetString("PREFERRED_LIBRARY", resourceCulture);
            }
        }
        
        public static string PrintAndFileTooltip {
            get {
                return ResourceManager.GetString("PrintAndFileTooltip", resourceCulture);
            }
        }
        
        public static string PROJ_BINARY_WORKBOOK {
            get {
                return ResourceManager.GetString("PROJ_BINARY_WORKBOOK", resourceCulture);
            }
        }
        
        public static string PROJ_CSV {
            get {
                return ResourceManager.GetString("PROJ_CSV", resourceCulture);
            }
        }
        
        public static string PROJ_PROJECTS {
            get {
                return ResourceManager.GetString("PROJ_PROJECTS", resourceCulture);
            }
        }
        
        public static string PROJ_TEMPLATES {
            get {
                return ResourceManager.GetString("PROJ_TEMPLATES", resourceCulture);
            }
        }
        
        public static string PROJ_WORKBOOK {
            get {
                return ResourceManager.GetString("PROJ_WORKBOOK", resourceCulture);
            }
        }
        
        public static string PROJ_XML {
            get {
                return ResourceManager.GetString("PROJ_XML", resourceCulture);
            }
        }
        
        public static string PROMPT_KEEP_OFFLINE_FILE {
            get {
                return ResourceManager.GetString("PROMPT_KEEP_OFFLINE_FILE", resourceCulture);
            }
        }
        
        public static string PROMPT_UPLOAD_OFFLINE_FILE {
            get {
                return ResourceManager.GetString("PROMPT_UPLOAD_OFFLINE_FILE", resourceCulture);
            }
        }
        
        public static string Q_ALL_CHECKEDOUT_BY_OTHERS {
            get {
                return ResourceManager.GetString("Q_ALL_CHECKEDOUT_BY_OTHERS", resourceCulture);
            }
        }
    }
}
