namespace weldaVo.Common.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class LocalizableResources {
        
        public static string IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_RICHTEXTBOXAUTODOWNLOADMESSAGE {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_RICHTEXTBOXAUTODOWNLOADMESSAGE", resourceCulture);
            }
        }
        
        public static string IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_RICHTEXTBOXAUTODOWNLOADMESSAGE2 {
            get {
                return ResourceManager.GetString("IWAGENTRES_LOCALIZEUSERCONTROLUPDATESETTINGS_RICHTEXTBOXAUTODOWNLOADMESSAGE2", resourceCulture);
            }
        }
        
        public static string JPEG_FILTER {
            get {
                return ResourceManager.GetString("JPEG_FILTER", resourceCulture);
            }
        }
        
        public static string JPEG_FILTER1 {
            get {
                return ResourceManager.GetString("JPEG_FILTER1", resourceCulture);
            }
        }
        
        public static string KEY_APPLICATION_NAME {
            get {
                return ResourceManager.GetString("KEY_APPLICATION_NAME", resourceCulture);
            }
        }
        
        public static string KEY_MANUFACTURER {
            get {
                return ResourceManager.GetString("KEY_MANUFACTURER", resourceCulture);
            }
        }
        
        public static string KEY_PRODUCT_ADDINS {
            get {
                return ResourceManager.GetString("KEY_PRODUCT_ADDINS", resourceCulture);
            }
        }
        
        public static string KEY_PRODUCT_BRAND {
            get {
                return ResourceManager.GetString("KEY_PRODUCT_BRAND", resourceCulture);
            }
        }
        
        public static string KEY_PRODUCT_COMMANDS {
            get {
                return ResourceManager.GetString("KEY_PRODUCT_COMMANDS", resourceCulture);
            }
        }
        
        public static string KEY_PRODUCT_MODE_OFFLINE {
            get {
                return ResourceManager.GetString("KEY_PRODUCT_MODE_OFFLINE", resourceCulture);
            }
        }
        
        public static string KEY_PRODUCT_MODE_ONLINE {
            get {
                return ResourceManager.GetString("KEY_PRODUCT_MODE_ONLINE", resourceCulture);
            }
        }
        
        public static string KEY_PRODUCT_SUITENAME {
            get {
                return ResourceManager.GetString("KEY_PRODUCT_SUITENAME", resourceCulture);
            }
        }
        
        public static string KEY_PRODUCT_SUITEVERSION {
            get {
                return ResourceManager.GetString("KEY_PRODUCT_SUITEVERSION", resourceCulture);
            }
        }
        
        public static string LABEL_ABOUT {
            get {
                return ResourceManager.GetString("LABEL_ABOUT", resourceCulture);
            }
        }
        
        public static string LABEL_BROWSE {
            get {
                return ResourceManager.GetString("LABEL_BROWSE", resourceCulture);
            }
        }
        
        public static string LABEL_CHOOSE_SERVER {
            get {
                return ResourceManager.GetString("LABEL_CHOOSE_SERVER", resourceCulture);
            }
        }
        
        public static string LABEL_CLAUSE_FINDER {
            get {
                return ResourceManager.GetString("LABEL_CLAUSE_FINDER", resourceCulture);
            }
        }
        
        public static string LABEL_COAUTHOR_SHARE {
            get {
                return ResourceManager.GetString("LABEL_COAUTHOR_SHARE", resourceCulture);
            }
        }
        
        public static string LABEL_COAUTHOR_STOP {
            get {
                return ResourceManager.GetString("LABEL_COAUTHOR_STOP", resourceCulture);
            }
        }
        
        public static string LABEL_COAUTHOR_SYNC {
            get {
                return ResourceManager.GetString("LABEL_COAUTHOR_SYNC", resourceCulture);
            }
        }
        
        public static string LABEL_COAUTHOR_UNLOCK {
            get {
                return ResourceManager.GetString("LABEL_COAUTHOR_UNLOCK", resourceCulture);
            }
        }
        
        public static string LABEL_COAUTHOR_VERSIONHISTORY {
            get {
                return ResourceManager.GetString("LABEL_COAUTHOR_VERSIONHISTORY", resourceCulture);
            }
        }
        
        public static string LABEL_COAUTHOR_WORKLIST {
            get {
                return ResourceManager.GetString("LABEL_COAUTHOR_WORKLIST", resourceCulture);
            }
        }
        
        public static string LABEL_COAUTHORING {
            get {
                return ResourceManager.GetString("LABEL_COAUTHORING", resourceCulture);
            }
        }
        
        public static string LABEL_COMBINE {
            get {
                return ResourceManager.GetString("LABEL_COMBINE", resourceCulture);
            }
        }
        
        public static string LABEL_COMPARE {
            get {
                return ResourceManager.GetString("LABEL_COMPARE", resourceCulture);
            }
        }
        
        public static string LABEL_COMPAREMERGE {
            get {
                return ResourceManager.GetString("LABEL_COMPAREMERGE", resourceCulture);
            }
        }
        
        public static string LABEL_CONNECT {
            get {
                return ResourceManager.GetString("LABEL_CONNECT", resourceCulture);
            }
        }
        
        public static string LABEL_COPY_LINK {
            get {
                return ResourceManager.GetString("LABEL_COPY_LINK", resourceCulture);
            }
        }
        
        public static string LABEL_COPY2 {
            get {
                return ResourceManager.GetString("LABEL_COPY2", resourceCulture);
            }
        }
        
        public static string LABEL_DOCACTIVITIES {
            get {
                return ResourceManager.GetString("LABEL_DOCACTIVITIES", resourceCulture);
            }
        }
        
        public static string LABEL_EDITLINKS {
            get {
                return ResourceManager.GetString("LABEL_EDITLINKS", resourceCulture);
            }
        }
        
        public static string LABEL_EDITLINKSTOFILES {
            get {
                return ResourceManager.GetString("LABEL_EDITLINKSTOFILES", resourceCulture);
            }
        }
        
        public static string LABEL_EDITPROFILE {
            get {
                return ResourceManager.GetString("LABEL_EDITPROFILE", resourceCulture);
            }
        }
        
        public static string LABEL_EMAIL {
            get {
                return ResourceManager.GetString("LABEL_EMAIL", resourceCulture);
            }
        }
        
        public static string LABEL_GODRIVE {
            get {
                return ResourceManager.GetString("LABEL_GODRIVE", resourceCulture);
            }
        }
        
        public static string LABEL_GROUPOPTIONS {
            get {
                return ResourceManager.GetString("LABEL_GROUPOPTIONS", resourceCulture);
            }
        }
        
        public static string LABEL_HELP {
            get {
                return ResourceManager.GetString("LABEL_HELP", resourceCulture);
            }
        }
        
        public static string LABEL_HYPERLINK {
            get {
                return ResourceManager.GetString("LABEL_HYPERLINK", resourceCulture);
            }
        }
        
        public static string LABEL_IMAN_WORKSITESAVE {
            get {
                return ResourceManager.GetString("LABEL_IMAN_WORKSITESAVE", resourceCulture);
            }
        }
        
        public static string LABEL_IMAN_WORKSITESAVEASVER {
            get {
                return ResourceManager.GetString("LABEL_IMAN_WORKSITESAVEASVER", resourceCulture);
            }
        }
        
        public static string LABEL_IMAN_WORKSITESOPEN {
            get {
                return ResourceManager.GetString("LABEL_IMAN_WORKSITESOPEN", resourceCulture);
            }
        }
        
        public static string LABEL_IMPORTLINKS {
            get {
                return ResourceManager.GetString("LABEL_IMPORTLINKS", resourceCulture);
            }
        }
        
        public static string LABEL_INSERT {
            get {
                return ResourceManager.GetString("LABEL_INSERT", resourceCulture);
            }
        }
        
        public static string LABEL_INSERT_LINK2 {
            get {
                return ResourceManager.GetString("LABEL_INSERT_LINK2", resourceCulture);
            }
        }
        
        public static string LABEL_INSERT_LOCAL_LINK {
            get {
                return ResourceManager.GetString("LABEL_INSERT_LOCAL_LINK", resourceCulture);
            }
        }
        
        public static string LABEL_INSERT_PICTURE {
            get {
                return ResourceManager.GetString("LABEL_INSERT_PICTURE", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTFIELD {
            get {
                return ResourceManager.GetString("LABEL_INSERTFIELD", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTFIELD_ALL {
            get {
                return ResourceManager.GetString("LABEL_INSERTFIELD_ALL", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTFIELD_POPULAR {
            get {
                return ResourceManager.GetString("LABEL_INSERTFIELD_POPULAR", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTFILE {
            get {
                return ResourceManager.GetString("LABEL_INSERTFILE", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTFOOTER {
            get {
                return ResourceManager.GetString("LABEL_INSERTFOOTER", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTHYPERLINK {
            get {
                return ResourceManager.GetString("LABEL_INSERTHYPERLINK", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTLINK {
            get {
                return ResourceManager.GetString("LABEL_INSERTLINK", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTLINKASICON {
            get {
                return ResourceManager.GetString("LABEL_INSERTLINKASICON", resourceCulture);
            }
        }
        
        public static string LABEL_INSERTPICTURE {
            get {
                return ResourceManager.GetString("LABEL_INSERTPICTURE", resourceCulture);
            }
        }
        
        public static string LABEL_LABELCHANGESWITH {
            get {
                return ResourceManager.GetString("LABEL_LABELCHANGESWITH", resourceCulture);
            }
        }
        
        public static string LABEL_LINK_ASICON {
            get {
                return ResourceManager.GetString("LABEL_LINK_ASICON", resourceCulture);
            }
        }
        
        public static string LABEL_LINK_LOCAL_FILE_AS_ICON {
            get {
                return ResourceManager.GetString("LABEL_LINK_LOCAL_FILE_AS_ICON", resourceCulture);
            }
        }
        
        public static string LABEL_LINK2 {
            get {
                return ResourceManager.GetString("LABEL_LINK2", resourceCulture);
            }
        }
        
        public static string LABEL_LOCALOPEN {
            get {
                return ResourceManager.GetString("LABEL_LOCALOPEN", resourceCulture);
            }
        }
        
        public static string LABEL_LOCALSAVEAS {
            get {
                return ResourceManager.GetString("LABEL_LOCALSAVEAS", resourceCulture);
            }
        }
        
        public static string LABEL_MAILINGS {
            get {
                return ResourceManager.GetString("LABEL_MAILINGS", resourceCulture);
            }
        }
        
        public static string LABEL_MAILMERGE {
            get {
                return ResourceManager.GetString("LABEL_MAILMERGE", resourceCulture);
            }
        }
        
        public static string LABEL_MANAGEDOC {
            get {
                return ResourceManager.GetString("LABEL_MANAGEDOC", resourceCulture);
            }
        }
        
        public static string LABEL_MANAGEDOC_GROUP {
            get {
                return ResourceManager.GetString("LABEL_MANAGEDOC_GROUP", resourceCulture);
            }
        }
        
        public static string LABEL_MANAGEDOC_LABEL {
            get {
                return ResourceManager.GetString("LABEL_MANAGEDOC_LABEL", resourceCulture);
            }
        }
        
        public static string LABEL_MENUOPTIONS {
            get {
                return ResourceManager.GetString("LABEL_MENUOPTIONS", resourceCulture);
            }
        }
        
        public static string LABEL_NEW_DOCUMENT {
            get {
                return ResourceManager.GetString("LABEL_NEW_DOCUMENT", resourceCulture);
            }
        }
        
        public static string LABEL_NEW_VERSION {
            get {
                return ResourceManager.GetString("LABEL_NEW_VERSION", resourceCulture);
            }
        }
        
        public static string LABEL_OFFLINE {
            get {
                return ResourceManager.GetString("LABEL_OFFLINE", resourceCulture);
            }
        }
        
        public static string LABEL_OPENSAVE {
            get {
                return ResourceManager.GetString("LABEL_OPENSAVE", resourceCulture);
            }
        }
        
        public static string LABEL_OPTIONS {
            get {
                return ResourceManager.GetString("LABEL_OPTIONS", resourceCulture);
            }
        }
        
        public static string LABEL_PROPERTIES {
            get {
                return ResourceManager.GetString("LABEL_PROPERTIES", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_UNREGISTER {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_UNREGISTER", resourceCulture);
            }
        }
        
        public static string LABEL_REPLACELINKS {
            get {
                return ResourceManager.GetString("LABEL_REPLACELINKS", resourceCulture);
            }
        }
        
        public static string LABEL_REPLACELINKS1 {
            get {
                return ResourceManager.GetString("LABEL_REPLACELINKS1", resourceCulture);
            }
        }
        
        public static string LABEL_RESEARCH {
            get {
                return ResourceManager.GetString("LABEL_RESEARCH", resourceCulture);
            }
        }
        
        public static string LABEL_SAVE_N_SYNC {
            get {
                return ResourceManager.GetString("LABEL_SAVE_N_SYNC", resourceCulture);
            }
        }
        
        public static string LABEL_SAVEASPDFOPTIONS {
            get {
                return ResourceManager.GetString("LABEL_SAVEASPDFOPTIONS", resourceCulture);
            }
        }
        
        public static string LABEL_SEARCHWS {
            get {
                return ResourceManager.GetString("LABEL_SEARCHWS", resourceCulture);
            }
        }
        
        public static string LABEL_SENDASLINK {
            get {
                return ResourceManager.GetString("LABEL_SENDASLINK", resourceCulture);
            }
        }
        
        public static string LABEL_SENDASPDF {
            get {
                return ResourceManager.GetString("LABEL_SENDASPDF", resourceCulture);
            }
        }
        
        public static string LABEL_SENDCOPY {
            get {
                return ResourceManager.GetString("LABEL_SENDCOPY", resourceCulture);
            }
        }
        
        public static string LABEL_SENDLINK {
            get {
                return ResourceManager.GetString("LABEL_SENDLINK", resourceCulture);
            }
        }
        
        public static string LABEL_SHARE {
            get {
                return ResourceManager.GetString("LABEL_SHARE", resourceCulture);
            }
        }
        
        public static string LABEL_SWITCH_ING_MODE {
            get {
                return ResourceManager.GetString("LABEL_SWITCH_ING_MODE", resourceCulture);
            }
        }
        
        public static string LABEL_SYNC_OFFLINE {
            get {
                return ResourceManager.GetString("LABEL_SYNC_OFFLINE", resourceCulture);
            }
        }
        
        public static string LABEL_UNDOCHECKOUT {
            get {
                return ResourceManager.GetString("LABEL_UNDOCHECKOUT", resourceCulture);
            }
        }
        
        public static string LABEL_VERSION_NUM {
            get {
                return ResourceManager.GetString("LABEL_VERSION_NUM", resourceCulture);
            }
        }
        
        public static string LABEL_VERSIONS {
            get {
                return ResourceManager.GetString("LABEL_VERSIONS", resourceCulture);
            }
        }
        
        public static string LABEL_VERSIONS1 {
            get {
                return ResourceManager.GetString("LABEL_VERSIONS1", resourceCulture);
            }
        }
        
        public static string LABEL_WORKSITEOPEN {
            get {
                return ResourceManager.GetString("LABEL_WORKSITEOPEN", resourceCulture);
            }
        }
        
        public static string LABEL_WORKSITEOPEN2 {
            get {
                return ResourceManager.GetString("LABEL_WORKSITEOPEN2", resourceCulture);
            }
        }
        
        public static string LABEL_WORKSITESAVE {
            get {
                return ResourceManager.GetString("LABEL_WORKSITESAVE", resourceCulture);
            }
        }
        
        public static string LABEL_WORKSITESAVE2 {
            get {
                return ResourceManager.GetString("LABEL_WORKSITESAVE2", resourceCulture);
            }
        }
        
        public static string LABEL_WORKSITESAVEAS {
            get {
                return ResourceManager.GetString("LABEL_WORKSITESAVEAS", resourceCulture);
            }
        }
        
        public static string LABEL_WORKSITESAVEASVER {
            get {
                return ResourceManager.GetString("LABEL_WORKSITESAVEASVER", resourceCulture);
            }
        }
        
        public static string LABEL_WSSAVEAS_EXCEL {
            get {
                return ResourceManager.GetString("LABEL_WSSAVEAS_EXCEL", resourceCulture);
            }
        }
        
        public static string LABEL_WSSAVEAS_PPT {
            get {
                return ResourceManager.GetString("LABEL_WSSAVEAS_PPT", resourceCulture);
            }
        }
        
        public static string LABEL_WSSAVEAS_WORD {
            get {
                return ResourceManager.GetString("LABEL_WSSAVEAS_WORD", resourceCulture);
            }
        }
        
        public static string labelAbout {
            get {
                return ResourceManager.GetString("labelAbout", resourceCulture);
            }
        }
        
        public static string labelAddToFilingLocations {
            get {
                return ResourceManager.GetString("labelAddToFilingLocations", resourceCulture);
            }
        }
        
        public static string labelAnyLanguages {
            get {
                return ResourceManager.GetString("labelAnyLanguages", resourceCulture);
            }
        }
        
        public static string labelAttachments {
            get {
                return ResourceManager.GetString("labelAttachments", resourceCulture);
            }
        }
        
        public static string labelAuditAttachFile {
            get {
                return ResourceManager.GetString("labelAuditAttachFile", resourceCulture);
            }
        }
        
        public static string labelAuditAttachLink {
            get {
                return ResourceManager.GetString("labelAuditAttachLink", resourceCulture);
            }
        }
        
        public static string labelAuditAttachLinkandFile {
            get {
                return ResourceManager.GetString("labelAuditAttachLinkandFile", resourceCulture);
            }
        }
        
        public static string labelBrowse {
            get {
                return ResourceManager.GetString("labelBrowse", resourceCulture);
            }
        }
        
        public static string labelBrowse2 {
            get {
                return ResourceManager.GetString("labelBrowse2", resourceCulture);
            }
        }
        
        public static string labelBrowseAndFile {
            get {
                return ResourceManager.GetString("labelBrowseAndFile", resourceCulture);
            }
        }
        
        public static string labelBrowseAndFileEllipsis {
            get {
                return ResourceManager.GetString("labelBrowseAndFileEllipsis", resourceCulture);
            }
        }
        
        public static string labelBrowseAndFileText {
            get {
                return ResourceManager.GetString("labelBrowseAndFileText", resourceCulture);
            }
        }
        
        public static string labelBrowseAndSelect {
            get {
                return ResourceManager.GetString("labelBrowseAndSelect", resourceCulture);
            }
        }
        
        public static string labelBrowsedLocation {
            get {
                return ResourceManager.GetString("labelBrowsedLocation", resourceCulture);
            }
        }
        
        public static string labelCancel {
            get {
                return ResourceManager.GetString("labelCancel", resourceCulture);
            }
        }
        
        public static string labelChineseLanguage {
            get {
                return ResourceManager.GetString("labelChineseLanguage", resourceCulture);
            }
        }
        
        public static string labelChooseLocations {
            get {
                return ResourceManager.GetString("labelChooseLocations", resourceCulture);
            }
        }
        
        public static string labelClient {
            get {
                return ResourceManager.GetString("labelClient", resourceCulture);
            }
        }
        
        public static string labelClientMatter {
            get {
                return ResourceManager.GetString("labelClientMatter", resourceCulture);
            }
        }
        
        public static string labelClientNoHotKey {
            get {
                return ResourceManager.GetString("labelClientNoHotKey", resourceCulture);
            }
        }
        
        public static string labelClose {
            get {
                return ResourceManager.GetString("labelClose", resourceCulture);
            }
        }
        
        public static string labelConnect {
            get {
                return ResourceManager.GetString("labelConnect", resourceCulture);
            }
        }
        
        public static string labelCopyToweldaVo {
            get {
                return ResourceManager.GetString("labelCopyToweldaVo", resourceCulture);
            }
        }
        
        public static string labelCreatingFolder {
            get {
                return ResourceManager.GetString("labelCreatingFolder", resourceCulture);
            }
        }
        
        public static string labelDelete {
            get {
                return ResourceManager.GetString("labelDelete", resourceCulture);
            }
        }
        
        public static string LabelDeleteLinkFolderPrompt {
            get {
                return ResourceManager.GetString("LabelDeleteLinkFolderPrompt", resourceCulture);
            }
        }
        
        public static string LabelDeleteLinkNotResolved {
            get {
                return ResourceManager.GetString("LabelDeleteLinkNotResolved", resourceCulture);
            }
        }
        
        public static string LabelEditLinkNotResolved {
            get {
                return ResourceManager.GetString("LabelEditLinkNotResolved", resourceCulture);
            }
        }
        
        public static string labelEditLinkSettings {
            get {
                return ResourceManager.GetString("labelEditLinkSettings", resourceCulture);
            }
        }
        
        public static string labelEllipsis {
            get {
                return ResourceManager.GetString("labelEllipsis", resourceCulture);
            }
        }
        
        public static string labelEnableMultiSelection {
            get {
                return ResourceManager.GetString("labelEnableMultiSelection", resourceCulture);
            }
        }
        
        public static string labelEnglishLanguage {
            get {
                return ResourceManager.GetString("labelEnglishLanguage", resourceCulture);
            }
        }
        
        public static string labelFile {
            get {
                return ResourceManager.GetString("labelFile", resourceCulture);
            }
        }
        
        public static string labelFileAsPrivate2 {
            get {
                return ResourceManager.GetString("labelFileAsPrivate2", resourceCulture);
            }
        }
        
        public static string labelFileTo {
            get {
                return ResourceManager.GetString("labelFileTo", resourceCulture);
            }
        }
        
        public static string labelFileToweldaVo {
            get {
                return ResourceManager.GetString("labelFileToweldaVo", resourceCulture);
            }
        }
        
        public static string labelFilingLocations {
            get {
                return ResourceManager.GetString("labelFilingLocations", resourceCulture);
            }
        }
        
        public static string labelFilingOptions {
            get {
                return ResourceManager.GetString("labelFilingOptions", resourceCulture);
            }
        }
        
        public static string labelFilingOptions2 {
            get {
                return ResourceManager.GetString("labelFilingOptions2", resourceCulture);
            }
        }
        
        public static string labelFilingProgress {
            get {
                return ResourceManager.GetString("labelFilingProgress", resourceCulture);
            }
        }
        
        public static string labelFilingProgressDialog {
            get {
                return ResourceManager.GetString("labelFilingProgressDialog", resourceCulture);
            }
        }
        
        public static string labelFilingTaskPane {
            get {
                return ResourceManager.GetString("labelFilingTaskPane", resourceCulture);
            }
        }
        
        public static string labelFind {
            get {
                return ResourceManager.GetString("labelFind", resourceCulture);
            }
        }
        
        public static string labelFolderCopyOperation {
            get {
                return ResourceManager.GetString("labelFolderCopyOperation", resourceCulture);
            }
        }
        
        public static string labelFolderCopyOperation_SSF {
            get {
                return ResourceManager.GetString("labelFolderCopyOperation_SSF", resourceCulture);
            }
        }
        
        public static string labelFolderMoveOperation {
            get {
                return ResourceManager.GetString("labelFolderMoveOperation", resourceCulture);
            }
        }
        
        public static string labelFolderMoveOperation_SSF {
            get {
                return ResourceManager.GetString("labelFolderMoveOperation_SSF", resourceCulture);
            }
        }
        
        public static string labelFrenchLanguage {
            get {
                return ResourceManager.GetString("labelFrenchLanguage", resourceCulture);
            }
        }
        
        public static string labelGermanLanguage {
            get {
                return ResourceManager.GetString("labelGermanLanguage", resourceCulture);
            }
        }
        
        public static string LabelGotoFolderNotResolved {
            get {
                return ResourceManager.GetString("LabelGotoFolderNotResolved", resourceCulture);
            }
        }
        
        public static string labelGotoweldaVoFolder {
            get {
                return ResourceManager.GetString("labelGotoweldaVoFolder", resourceCulture);
            }
        }
        
        public static string labelHelp {
            get {
                return ResourceManager.GetString("labelHelp", resourceCulture);
            }
        }
        
        public static string labelHideEMToolbar {
            get {
                return ResourceManager.GetString("labelHideEMToolbar", resourceCulture);
            }
        }
        
        public static string labelHideweldaVoView {
            get {
                return ResourceManager.GetString("labelHideweldaVoView", resourceCulture);
            }
        }
        
        public static string labelweldaVoConfirmation {
            get {
                return ResourceManager.GetString("labelweldaVoConfirmation", resourceCulture);
            }
        }
        
        public static string labelweldaVoWorkGroup {
            get {
                return ResourceManager.GetString("labelweldaVoWorkGroup", resourceCulture);
            }
        }
        
        public static string labelInsertAttach {
            get {
                return ResourceManager.GetString("labelInsertAttach", resourceCulture);
            }
        }
        
        public static string LabelInvalidEmailAddressForLinkingFolder {
            get {
                return ResourceManager.GetString("LabelInvalidEmailAddressForLinkingFolder", resourceCulture);
            }
        }
        
        public static string labelJapaneseLanguage {
            get {
                return ResourceManager.GetString("labelJapaneseLanguage", resourceCulture);
            }
        }
        
        public static string LabelLargeEmailFiling {
            get {
                return ResourceManager.GetString("LabelLargeEmailFiling", resourceCulture);
            }
        }
        
        public static string labelLeaveEMailsAfterFiling {
            get {
                return ResourceManager.GetString("labelLeaveEMailsAfterFiling", resourceCulture);
            }
        }
        
        public static string labelLeaveEMailsAfterFiling2 {
            get {
                return ResourceManager.GetString("labelLeaveEMailsAfterFiling2", resourceCulture);
            }
        }
        
        public static string labelLinkFolderToweldaVo {
            get {
                return ResourceManager.GetString("labelLinkFolderToweldaVo", resourceCulture);
            }
        }
        
        public static string labelLinkToweldaVo {
            get {
                return ResourceManager.GetString("labelLinkToweldaVo", resourceCulture);
            }
        }
        
        public static string LabelMappingServerNA {
            get {
                return ResourceManager.GetString("LabelMappingServerNA", resourceCulture);
            }
        }
        
        public static string labelMatter {
            get {
                return ResourceManager.GetString("labelMatter", resourceCulture);
            }
        }
        
        public static string labelMatterNoHotKey {
            get {
                return ResourceManager.GetString("labelMatterNoHotKey", resourceCulture);
            }
        }
        
        public static string labelMoreActions {
            get {
                return ResourceManager.GetString("labelMoreActions", resourceCulture);
            }
        }
        
        public static string labelMoveToweldaVo {
            get {
                return ResourceManager.GetString("labelMoveToweldaVo", resourceCulture);
            }
        }
        
        public static string labelNewDocument {
            get {
                return ResourceManager.GetString("labelNewDocument", resourceCulture);
            }
        }
        
        public static string labelNewVersion {
            get {
                return ResourceManager.GetString("labelNewVersion", resourceCulture);
            }
        }
        
        public static string labelNo {
            get {
                return ResourceManager.GetString("labelNo", resourceCulture);
            }
        }
        
        public static string labelPortugueseLanguage {
            get {
                return ResourceManager.GetString("labelPortugueseLanguage", resourceCulture);
            }
        }
        
        public static string labelPrint {
            get {
                return ResourceManager.GetString("labelPrint", resourceCulture);
            }
        }
        
        public static string labelPrivate {
            get {
                return ResourceManager.GetString("labelPrivate", resourceCulture);
            }
        }
        
        public static string labelProperties {
            get {
                return ResourceManager.GetString("labelProperties", resourceCulture);
            }
        }
        
        public static string labelQuickFile {
            get {
                return ResourceManager.GetString("labelQuickFile", resourceCulture);
            }
        }
        
        public static string LabelRemoveLinkFolderPrompt {
            get {
                return ResourceManager.GetString("LabelRemoveLinkFolderPrompt", resourceCulture);
            }
        }
        
        public static string labelRemoveSuggestions {
            get {
                return ResourceManager.GetString("labelRemoveSuggestions", resourceCulture);
            }
        }
        
        public static string labelSaveAttachments {
            get {
                return ResourceManager.GetString("labelSaveAttachments", resourceCulture);
            }
        }
        
        public static string labelSelect {
            get {
                return ResourceManager.GetString("labelSelect", resourceCulture);
            }
        }
        
        public static string labelSelectLocations {
            get {
                return ResourceManager.GetString("labelSelectLocations", resourceCulture);
            }
        }
        
        public static string labelSelectLocationsEllipsis {
            get {
                return ResourceManager.GetString("labelSelectLocationsEllipsis", resourceCulture);
            }
        }
        
        public static string labelSelectWithHotkey {
            get {
                return ResourceManager.GetString("labelSelectWithHotkey", resourceCulture);
            }
        }
        
        public static string labelSend {
            get {
                return ResourceManager.GetString("labelSend", resourceCulture);
            }
        }
        
        public static string labelShowEMToolbar {
            get {
                return ResourceManager.GetString("labelShowEMToolbar", resourceCulture);
            }
        }
        
        public static string labelShowweldaVoView {
            get {
                return ResourceManager.GetString("labelShowweldaVoView", resourceCulture);
            }
        }
        
        public static string labelSpanishLanguage {
            get {
                return ResourceManager.GetString("labelSpanishLanguage", resourceCulture);
            }
        }
        
        public static string labelTrackerButton {
            get {
                return ResourceManager.GetString("labelTrackerButton", resourceCulture);
            }
        }
        
        public static string labelTrackerPaneTitle {
            get {
                return ResourceManager.GetString("labelTrackerPaneTitle", resourceCulture);
            }
        }
        
        public static string labelTurnOff {
            get {
                return ResourceManager.GetString("labelTurnOff", resourceCulture);
            }
        }
        
        public static string LabelUnableToFindTargetFolder {
            get {
                return ResourceManager.GetString("LabelUnableToFindTargetFolder", resourceCulture);
            }
        }
        
        public static string labelUnlinkFromweldaVo {
            get {
                return ResourceManager.GetString("labelUnlinkFromweldaVo", resourceCulture);
            }
        }
        
        public static string labelWhereFiled {
            get {
                return ResourceManager.GetString("labelWhereFiled", resourceCulture);
            }
        }
        
        public static string labelYes {
            get {
                return ResourceManager.GetString("labelYes", resourceCulture);
            }
        }
        
        public static string Languages {
            get {
                return ResourceManager.GetString("Languages", resourceCulture);
            }
        }
        
        public static string Last {
            get {
                return ResourceManager.GetString("Last", resourceCulture);
            }
        }
        
        public static string lblDontShowWarning {
            get {
                return ResourceManager.GetString("lblDontShowWarning", resourceCulture);
            }
        }
        
        public static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", resourceCulture);
            }
        }
        
        public static string LINK_COPIED_TO_CLIPBOARD {
            get {
                return ResourceManager.GetString("LINK_COPIED_TO_CLIPBOARD", resourceCulture);
            }
        }
        
        public static string LINKFOLDER_JOB_IN_PROCESS {
            get {
                return ResourceManager.GetString("LINKFOLDER_JOB_IN_PROCESS", resourceCulture);
            }
        }
        
        public static string LOCATION {
            get {
                return ResourceManager.GetString("LOCATION", resourceCulture);
            }
        }
        
        public static string LocationGroups {
            get {
                return ResourceManager.GetString("LocationGroups", resourceCulture);
            }
        }
        
        public static string Locations {
            get {
                return ResourceManager.GetString("Locations", resourceCulture);
            }
        }
        
        public static string LocationsLabel {
            get {
                return ResourceManager.GetString("LocationsLabel", resourceCulture);
            }
        }
        
        public static string LoginForm {
            get {
                return ResourceManager.GetString("LoginForm", resourceCulture);
            }
        }
        
        public static string MAIL_DEFAULT_BODY {
            get {
                return ResourceManager.GetString("MAIL_DEFAULT_BODY", resourceCulture);
            }
        }
        
        public static string MAIL_DEFAULT_SUBJECT {
            get {
                return ResourceManager.GetString("MAIL_DEFAULT_SUBJECT", resourceCulture);
            }
        }
        
        public static string MANAGE_ATTACHMENTS {
            get {
                return ResourceManager.GetString("MANAGE_ATTACHMENTS", resourceCulture);
            }
        }
    }
}
