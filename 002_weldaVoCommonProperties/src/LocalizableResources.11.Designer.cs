namespace weldaVo.Common.Properties {
    public partial class LocalizableResources {
        
        public static string Q_BREAK_LINKSOURCE {
            get {
                return ResourceManager.GetString("Q_BREAK_LINKSOURCE", resourceCulture);
            }
        }
        
        public static string Q_BREAK_LINKSOURCES {
            get {
                return ResourceManager.GetString("Q_BREAK_LINKSOURCES", resourceCulture);
            }
        }
        
        public static string Q_CHECKOUT_PREVIOUS {
            get {
                return ResourceManager.GetString("Q_CHECKOUT_PREVIOUS", resourceCulture);
            }
        }
        
        public static string Q_CHOOSE_OP_LATEST_RO {
            get {
                return ResourceManager.GetString("Q_CHOOSE_OP_LATEST_RO", resourceCulture);
            }
        }
        
        public static string Q_CHOOSE_OP_PREVIOUS_RO {
            get {
                return ResourceManager.GetString("Q_CHOOSE_OP_PREVIOUS_RO", resourceCulture);
            }
        }
        
        public static string Q_CHOOSE_OPEN_LATEST_COAUTHORED {
            get {
                return ResourceManager.GetString("Q_CHOOSE_OPEN_LATEST_COAUTHORED", resourceCulture);
            }
        }
        
        public static string Q_CHOOSE_OPEN_LATEST_RO {
            get {
                return ResourceManager.GetString("Q_CHOOSE_OPEN_LATEST_RO", resourceCulture);
            }
        }
        
        public static string Q_CHOOSE_OPEN_PREVIOUS {
            get {
                return ResourceManager.GetString("Q_CHOOSE_OPEN_PREVIOUS", resourceCulture);
            }
        }
        
        public static string Q_CHOOSE_OPEN_PREVIOUS_RO {
            get {
                return ResourceManager.GetString("Q_CHOOSE_OPEN_PREVIOUS_RO", resourceCulture);
            }
        }
        
        public static string Q_CHOOSE_YES_LATEST_RO {
            get {
                return ResourceManager.GetString("Q_CHOOSE_YES_LATEST_RO", resourceCulture);
            }
        }
        
        public static string Q_COMPARE_MAILEDFILE {
            get {
                return ResourceManager.GetString("Q_COMPARE_MAILEDFILE", resourceCulture);
            }
        }
        
        public static string Q_COMPARE_MAILEDFILE_BYME {
            get {
                return ResourceManager.GetString("Q_COMPARE_MAILEDFILE_BYME", resourceCulture);
            }
        }
        
        public static string Q_LATEST_CHECKEDOUT_BY_OTHERS {
            get {
                return ResourceManager.GetString("Q_LATEST_CHECKEDOUT_BY_OTHERS", resourceCulture);
            }
        }
        
        public static string Q_LATEST_COAUTHORED_BY_OTHERS {
            get {
                return ResourceManager.GetString("Q_LATEST_COAUTHORED_BY_OTHERS", resourceCulture);
            }
        }
        
        public static string Q_OP_ALL_CHECKEDOUT_BY_OTHERS {
            get {
                return ResourceManager.GetString("Q_OP_ALL_CHECKEDOUT_BY_OTHERS", resourceCulture);
            }
        }
        
        public static string Q_OP_CHECKEDOUT_BY_ME {
            get {
                return ResourceManager.GetString("Q_OP_CHECKEDOUT_BY_ME", resourceCulture);
            }
        }
        
        public static string Q_OP_CHECKEDOUT_BY_OTHERS {
            get {
                return ResourceManager.GetString("Q_OP_CHECKEDOUT_BY_OTHERS", resourceCulture);
            }
        }
        
        public static string Q_OP_CMD_LATESTVERSION {
            get {
                return ResourceManager.GetString("Q_OP_CMD_LATESTVERSION", resourceCulture);
            }
        }
        
        public static string Q_OP_CMD_LATESTVERSION_PDF {
            get {
                return ResourceManager.GetString("Q_OP_CMD_LATESTVERSION_PDF", resourceCulture);
            }
        }
        
        public static string Q_OP_CMD_SELECTEDVERSION_PDF {
            get {
                return ResourceManager.GetString("Q_OP_CMD_SELECTEDVERSION_PDF", resourceCulture);
            }
        }
        
        public static string Q_OP_DL_LATEST_CHECKEDOUT_BY_ME {
            get {
                return ResourceManager.GetString("Q_OP_DL_LATEST_CHECKEDOUT_BY_ME", resourceCulture);
            }
        }
        
        public static string Q_OP_DL_LATEST_CHECKEDOUT_BY_ME_DIRTY {
            get {
                return ResourceManager.GetString("Q_OP_DL_LATEST_CHECKEDOUT_BY_ME_DIRTY", resourceCulture);
            }
        }
        
        public static string Q_OP_LATEST_CHECKEDOUT_BY_ME {
            get {
                return ResourceManager.GetString("Q_OP_LATEST_CHECKEDOUT_BY_ME", resourceCulture);
            }
        }
        
        public static string Q_OPEN_CHECKEDOUT_BY_ME_PROTECTED {
            get {
                return ResourceManager.GetString("Q_OPEN_CHECKEDOUT_BY_ME_PROTECTED", resourceCulture);
            }
        }
        
        public static string Q_OPEN_CHECKEDOUT_BY_ME_RO {
            get {
                return ResourceManager.GetString("Q_OPEN_CHECKEDOUT_BY_ME_RO", resourceCulture);
            }
        }
        
        public static string Q_OPEN_CHECKEDOUT_COAUTHORED {
            get {
                return ResourceManager.GetString("Q_OPEN_CHECKEDOUT_COAUTHORED", resourceCulture);
            }
        }
        
        public static string Q_OPEN_CHECKEDOUT_RO {
            get {
                return ResourceManager.GetString("Q_OPEN_CHECKEDOUT_RO", resourceCulture);
            }
        }
        
        public static string Q_OPEN_CMD_IN_NATIVE_APP {
            get {
                return ResourceManager.GetString("Q_OPEN_CMD_IN_NATIVE_APP", resourceCulture);
            }
        }
        
        public static string Q_OPEN_CMD_LATESTVERSION_PDF {
            get {
                return ResourceManager.GetString("Q_OPEN_CMD_LATESTVERSION_PDF", resourceCulture);
            }
        }
        
        public static string Q_OPEN_EXIST_DIFF_NAME {
            get {
                return ResourceManager.GetString("Q_OPEN_EXIST_DIFF_NAME", resourceCulture);
            }
        }
        
        public static string Q_OPEN_EXIST_DISPLAY {
            get {
                return ResourceManager.GetString("Q_OPEN_EXIST_DISPLAY", resourceCulture);
            }
        }
        
        public static string Q_OPEN_EXIST_REPLACE {
            get {
                return ResourceManager.GetString("Q_OPEN_EXIST_REPLACE", resourceCulture);
            }
        }
        
        public static string Q_OPEN_EXIST_TODO {
            get {
                return ResourceManager.GetString("Q_OPEN_EXIST_TODO", resourceCulture);
            }
        }
        
        public static string Q_OPEN_LATEST_CHECKEDOUT_BY_ME {
            get {
                return ResourceManager.GetString("Q_OPEN_LATEST_CHECKEDOUT_BY_ME", resourceCulture);
            }
        }
        
        public static string Q_OPEN_LATEST_PDF_CHECKEDOUT_BY_ME {
            get {
                return ResourceManager.GetString("Q_OPEN_LATEST_PDF_CHECKEDOUT_BY_ME", resourceCulture);
            }
        }
        
        public static string Q_OPEN_PREVIOUS_VER_MODIFIED {
            get {
                return ResourceManager.GetString("Q_OPEN_PREVIOUS_VER_MODIFIED", resourceCulture);
            }
        }
        
        public static string Q_READONLY_PREVIOUS {
            get {
                return ResourceManager.GetString("Q_READONLY_PREVIOUS", resourceCulture);
            }
        }
        
        public static string Q_SERVER_REACHABLE {
            get {
                return ResourceManager.GetString("Q_SERVER_REACHABLE", resourceCulture);
            }
        }
        
        public static string RECENT_DOCUMENT_FOLDERS {
            get {
                return ResourceManager.GetString("RECENT_DOCUMENT_FOLDERS", resourceCulture);
            }
        }
        
        public static string RECENT_EMAIL_FOLDERS {
            get {
                return ResourceManager.GetString("RECENT_EMAIL_FOLDERS", resourceCulture);
            }
        }
        
        public static string RecentLocations {
            get {
                return ResourceManager.GetString("RecentLocations", resourceCulture);
            }
        }
        
        public static string RecentLocations_MenuItem {
            get {
                return ResourceManager.GetString("RecentLocations_MenuItem", resourceCulture);
            }
        }
        
        public static string RECENTLY_FILED_EMAILS {
            get {
                return ResourceManager.GetString("RECENTLY_FILED_EMAILS", resourceCulture);
            }
        }
        
        public static string RECIPIENT_COUNT_MISMATCH {
            get {
                return ResourceManager.GetString("RECIPIENT_COUNT_MISMATCH", resourceCulture);
            }
        }
        
        public static string RELATE_ERROR {
            get {
                return ResourceManager.GetString("RELATE_ERROR", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string RENAME {
            get {
                return ResourceManager.GetString("RENAME", resourceCulture);
            }
        }
        
        public static string RENAMEANDFILE {
            get {
                return ResourceManager.GetString("RENAMEANDFILE", resourceCulture);
            }
        }
        
        public static string Reply {
            get {
                return ResourceManager.GetString("Reply", resourceCulture);
            }
        }
        
        public static string RequestAccess {
            get {
                return ResourceManager.GetString("RequestAccess", resourceCulture);
            }
        }
        
        public static string ResolveShortcutError {
            get {
                return ResourceManager.GetString("ResolveShortcutError", resourceCulture);
            }
        }
        
        public static string RETRY_FILING_INFO {
            get {
                return ResourceManager.GetString("RETRY_FILING_INFO", resourceCulture);
            }
        }
        
        public static string RETRY_FILING_MENU {
            get {
                return ResourceManager.GetString("RETRY_FILING_MENU", resourceCulture);
            }
        }
        
        public static string RETRY_FILING_WARNING {
            get {
                return ResourceManager.GetString("RETRY_FILING_WARNING", resourceCulture);
            }
        }
        
        public static string RTF_FILTER {
            get {
                return ResourceManager.GetString("RTF_FILTER", resourceCulture);
            }
        }
        
        public static string S_CLAUSE_FINDER_SUPERTIP {
            get {
                return ResourceManager.GetString("S_CLAUSE_FINDER_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_FILINGPROPERTIESCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_FILINGPROPERTIESCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_FILINGPROPERTIESCMD_LABEL {
            get {
                return ResourceManager.GetString("S_FILINGPROPERTIESCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_FILINGPROPERTIESCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_FILINGPROPERTIESCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_FILINGPROPERTIESCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_FILINGPROPERTIESCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_FILINGPROPERTIESCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_FILINGPROPERTIESCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_INSERT_AS_COPY {
            get {
                return ResourceManager.GetString("S_INSERT_AS_COPY", resourceCulture);
            }
        }
        
        public static string S_INSERT_AS_LINK {
            get {
                return ResourceManager.GetString("S_INSERT_AS_LINK", resourceCulture);
            }
        }
        
        public static string S_INSERT_AS_LINK_AND_COPY {
            get {
                return ResourceManager.GetString("S_INSERT_AS_LINK_AND_COPY", resourceCulture);
            }
        }
        
        public static string S_INSERT_AS_URL {
            get {
                return ResourceManager.GetString("S_INSERT_AS_URL", resourceCulture);
            }
        }
        
        public static string S_MAIL_MESSAGE {
            get {
                return ResourceManager.GetString("S_MAIL_MESSAGE", resourceCulture);
            }
        }
        
        public static string S_OPEN {
            get {
                return ResourceManager.GetString("S_OPEN", resourceCulture);
            }
        }
        
        public static string S_RENDERFILESCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_RENDERFILESCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_RENDERFILESCMD_LABEL {
            get {
                return ResourceManager.GetString("S_RENDERFILESCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_RENDERFILESCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_RENDERFILESCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_RENDERFILESCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_RENDERFILESCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_SENDCOPYCMD_LABEL {
            get {
                return ResourceManager.GetString("S_SENDCOPYCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_SENDCOPYCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_SENDCOPYCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_SENDCOPYCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_SENDCOPYCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_SENDCOPYLINKCMD_LABEL {
            get {
                return ResourceManager.GetString("S_SENDCOPYLINKCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_SENDCOPYLINKCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_SENDCOPYLINKCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_SENDCOPYLINKCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_SENDCOPYLINKCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_SENDLINKCMD_LABEL {
            get {
                return ResourceManager.GetString("S_SENDLINKCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_SENDLINKCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_SENDLINKCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_SENDLINKCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_SENDLINKCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WBROWSECMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WBROWSECMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WBROWSECMD_LABEL {
            get {
                return ResourceManager.GetString("S_WBROWSECMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WBROWSECMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WBROWSECMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WBROWSECMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WBROWSECMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WBROWSECMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WBROWSECMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WCHECKOUTCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WCHECKOUTCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WCHECKOUTCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WCHECKOUTCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WCHECKOUTCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WCHECKOUTCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WCHECKOUTCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WCHECKOUTCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WCONNECT_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WCONNECT_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WCONNECT_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WCONNECT_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WCONNECTCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WCONNECTCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WCONNECTCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WCONNECTCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WCONNECTCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WCONNECTCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WCONNECTCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WCONNECTCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WCONNECTCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WCONNECTCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WCOPYDOCCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WCOPYDOCCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WDEFAULTEMAILPROFILECMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WDEFAULTEMAILPROFILECMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WDEFAULTEMAILPROFILECMD_LABEL {
            get {
                return ResourceManager.GetString("S_WDEFAULTEMAILPROFILECMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WDEFAULTEMAILPROFILECMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WDEFAULTEMAILPROFILECMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WDEFAULTEMAILPROFILECMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WDEFAULTEMAILPROFILECMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WDEFAULTEMAILPROFILECMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WDEFAULTEMAILPROFILECMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WDOCAUDITCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WDOCAUDITCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WDOCIMPORTCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WDOCIMPORTCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WDOCIMPORTCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WDOCIMPORTCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WDOCIMPORTCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WDOCIMPORTCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WDOCIMPORTCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WDOCIMPORTCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WDOCIMPORTCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WDOCIMPORTCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WDOWNLOADCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WDOWNLOADCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WDOWNLOADCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WDOWNLOADCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WDOWNLOADCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WDOWNLOADCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WDOWNLOADCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WDOWNLOADCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WEMAILIMPORTCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WEMAILIMPORTCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WEMAILIMPORTCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WEMAILIMPORTCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WEMAILIMPORTCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WEMAILIMPORTCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WEMAILIMPORTCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WEMAILIMPORTCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WEMAILIMPORTCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WEMAILIMPORTCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WGETSERVERSCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WGETSERVERSCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WHELPCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WHELPCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WHELPCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WHELPCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WHELPCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WHELPCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WHELPCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WHELPCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WHELPCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WHELPCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WINSERTDOCUMENTCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WINSERTDOCUMENTCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WINSERTDOCUMENTCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WINSERTDOCUMENTCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WINSERTDOCUMENTCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WINSERTDOCUMENTCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WINSERTDOCUMENTCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WINSERTDOCUMENTCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WINSERTDOCUMENTCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WINSERTDOCUMENTCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERCOPYCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERCOPYCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERCOPYCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERCOPYCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERCOPYCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERCOPYCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERCOPYCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERCOPYCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERCOPYCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERCOPYCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERMOVECMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERMOVECMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERMOVECMD_LABEL {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERMOVECMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERMOVECMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERMOVECMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERMOVECMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERMOVECMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WMAILFOLDERMOVECMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WMAILFOLDERMOVECMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMCOPYCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WMAILITEMCOPYCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMCOPYCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WMAILITEMCOPYCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMCOPYCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WMAILITEMCOPYCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMCOPYCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WMAILITEMCOPYCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMCOPYCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WMAILITEMCOPYCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMMOVECMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WMAILITEMMOVECMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMMOVECMD_LABEL {
            get {
                return ResourceManager.GetString("S_WMAILITEMMOVECMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMMOVECMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WMAILITEMMOVECMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMMOVECMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WMAILITEMMOVECMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WMAILITEMMOVECMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WMAILITEMMOVECMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WNEWVERSIONCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WNEWVERSIONCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WNEWVERSIONCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WNEWVERSIONCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WNEWVERSIONCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WNEWVERSIONCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WNEWVERSIONCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WNEWVERSIONCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WNEWVERSIONCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WNEWVERSIONCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WOPENCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WOPENCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WOPENCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WOPENCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WOPENCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WOPENCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WOPENCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WOPENCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WOPENCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WOPENCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WPROPERTYCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WPROPERTYCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WPROPERTYCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WPROPERTYCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WPROPERTYCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WPROPERTYCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WPROPERTYCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WPROPERTYCMD_SCREENTIP", resourceCulture);
            }
        }
        
        public static string S_WPROPERTYCMD_SUPERTIP {
            get {
                return ResourceManager.GetString("S_WPROPERTYCMD_SUPERTIP", resourceCulture);
            }
        }
        
        public static string S_WSAVEATTACHMENTSCMD_DESCRIPTION {
            get {
                return ResourceManager.GetString("S_WSAVEATTACHMENTSCMD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string S_WSAVEATTACHMENTSCMD_LABEL {
            get {
                return ResourceManager.GetString("S_WSAVEATTACHMENTSCMD_LABEL", resourceCulture);
            }
        }
        
        public static string S_WSAVEATTACHMENTSCMD_MENUTEXT {
            get {
                return ResourceManager.GetString("S_WSAVEATTACHMENTSCMD_MENUTEXT", resourceCulture);
            }
        }
        
        public static string S_WSAVEATTACHMENTSCMD_SCREENTIP {
            get {
                return ResourceManager.GetString("S_WSAVEATTACHMENTSCMD_SCREENTIP", resourceCulture);
            }
        }
    }
}
