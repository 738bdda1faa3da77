namespace weldaVo.Work.Tools.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("weldaVo.Work.Tools.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string OPENFILTERS_ALL {
            get {
                return ResourceManager.GetString("OPENFILTERS_ALL", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_EXCEL_ADDINS {
            get {
                return ResourceManager.GetString("OPENFILTERS_EXCEL_ADDINS", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_EXCEL_ALL {
            get {
                return ResourceManager.GetString("OPENFILTERS_EXCEL_ALL", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_EXCEL_TEMPLATES {
            get {
                return ResourceManager.GetString("OPENFILTERS_EXCEL_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_EXCEL_TEXT {
            get {
                return ResourceManager.GetString("OPENFILTERS_EXCEL_TEXT", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_EXCEL_WORKBOOKS {
            get {
                return ResourceManager.GetString("OPENFILTERS_EXCEL_WORKBOOKS", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_EXCEL_XML {
            get {
                return ResourceManager.GetString("OPENFILTERS_EXCEL_XML", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PJ_BINARY_WORKBOOK {
            get {
                return ResourceManager.GetString("OPENFILTERS_PJ_BINARY_WORKBOOK", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PJ_CSV {
            get {
                return ResourceManager.GetString("OPENFILTERS_PJ_CSV", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PJ_PROJECTS {
            get {
                return ResourceManager.GetString("OPENFILTERS_PJ_PROJECTS", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PJ_TEMPLATES {
            get {
                return ResourceManager.GetString("OPENFILTERS_PJ_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PJ_TEXT {
            get {
                return ResourceManager.GetString("OPENFILTERS_PJ_TEXT", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PJ_WORKBOOK {
            get {
                return ResourceManager.GetString("OPENFILTERS_PJ_WORKBOOK", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PJ_WORKBOOK2003 {
            get {
                return ResourceManager.GetString("OPENFILTERS_PJ_WORKBOOK2003", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PJ_XML {
            get {
                return ResourceManager.GetString("OPENFILTERS_PJ_XML", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PPT_ADDINS {
            get {
                return ResourceManager.GetString("OPENFILTERS_PPT_ADDINS", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PPT_ALL {
            get {
                return ResourceManager.GetString("OPENFILTERS_PPT_ALL", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PPT_OPENDOCUMENT {
            get {
                return ResourceManager.GetString("OPENFILTERS_PPT_OPENDOCUMENT", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PPT_OUTLINES {
            get {
                return ResourceManager.GetString("OPENFILTERS_PPT_OUTLINES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PPT_PRESENTATIONS {
            get {
                return ResourceManager.GetString("OPENFILTERS_PPT_PRESENTATIONS", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_PPT_TEMPLATES {
            get {
                return ResourceManager.GetString("OPENFILTERS_PPT_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_ALL {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_ALL", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_AUTOCAD {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_AUTOCAD", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_BITMAP {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_BITMAP", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_COMPRESSED_ENH_METAFILE {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_COMPRESSED_ENH_METAFILE", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_DRAWING {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_DRAWING", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_ENHANCED_METAFILE {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_ENHANCED_METAFILE", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_GIF {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_GIF", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_JPEG {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_JPEG", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_PNG {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_PNG", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_SCALABLE_VECTOR {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_SCALABLE_VECTOR", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_STENCIL {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_STENCIL", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_TEMPLATES {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_TIF {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_TIF", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_WEB_DRAWING {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_WEB_DRAWING", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_WIN_METAFILE {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_WIN_METAFILE", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_VIS_WORKSPACE {
            get {
                return ResourceManager.GetString("OPENFILTERS_VIS_WORKSPACE", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_97_2003_DOCUMENTS {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_97_2003_DOCUMENTS", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_97_2003_TEMPLATES {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_97_2003_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_ALL {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_ALL", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_ALL_TEMPLATES {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_ALL_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_DOCUMENTS {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_DOCUMENTS", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_MACROENABLED_DOCUMENTS {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_MACROENABLED_DOCUMENTS", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_MACROENABLED_TEMPLATES {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_MACROENABLED_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_OPENDOCUMENT {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_OPENDOCUMENT", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_PDF {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_PDF", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_RTF {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_RTF", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_TEMPLATES {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_TEXT {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_TEXT", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_WEBPAGES {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_WEBPAGES", resourceCulture);
            }
        }
        
        internal static string OPENFILTERS_WORD_XML {
            get {
                return ResourceManager.GetString("OPENFILTERS_WORD_XML", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_95_WORKBOOK {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_95_WORKBOOK", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_97_2003_ADDIN {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_97_2003_ADDIN", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_97_2003_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_97_2003_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_97_2003_WORKBOOK {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_97_2003_WORKBOOK", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_ADDIN {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_ADDIN", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_BINARY_WORKBOOK {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_BINARY_WORKBOOK", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_CSV {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_CSV", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_DIF {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_DIF", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_FORMATTED_TEXT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_FORMATTED_TEXT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_MACROENABLED_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_MACROENABLED_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_MACROENABLED_WORKBOOK {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_MACROENABLED_WORKBOOK", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_MAC_CSV {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_MAC_CSV", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_MAC_TEXT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_MAC_TEXT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_MSDOC_CSV {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_MSDOC_CSV", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_MSDOS_TEXT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_MSDOS_TEXT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_SINGLEFILE_WEBPAGE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_SINGLEFILE_WEBPAGE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_SYLK {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_SYLK", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_TEXT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_TEXT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_UNICODETEXT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_UNICODETEXT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_WEBPAGE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_WEBPAGE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_WORKBOOK {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_WORKBOOK", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_EXCEL_XML {
            get {
                return ResourceManager.GetString("SAVEFILTERS_EXCEL_XML", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PJ_PDF {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PJ_PDF", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PJ_PROJECT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PJ_PROJECT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PJ_PROJECT_2007 {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PJ_PROJECT_2007", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PJ_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PJ_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PJ_TEMPLATE_2007 {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PJ_TEMPLATE_2007", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PJ_XLM {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PJ_XLM", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PJ_XPS {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PJ_XPS", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_97_2003_PRESENTATION {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_97_2003_PRESENTATION", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_97_2003_SHOW {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_97_2003_SHOW", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_97_2003_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_97_2003_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_ADDIN {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_ADDIN", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_MACROENABLED_ADDIN {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_MACROENABLED_ADDIN", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_MACROENABLED_PRESENTATION {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_MACROENABLED_PRESENTATION", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_MACROENABLED_SHOW {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_MACROENABLED_SHOW", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_MACROENABLED_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_MACROENABLED_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_MPGE4 {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_MPGE4", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_OFFICE_THEME {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_OFFICE_THEME", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_PDF {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_PDF", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_PRESENTATION {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_PRESENTATION", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_SHOW {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_SHOW", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_WMV {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_WMV", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_XML {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_XML", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_PPT_XPS {
            get {
                return ResourceManager.GetString("SAVEFILTERS_PPT_XPS", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_20032010DRAWING {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_20032010DRAWING", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_20032010STENCIL {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_20032010STENCIL", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_20032010TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_20032010TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_2010WEBDRAWING {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_2010WEBDRAWING", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_DRAWING {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_DRAWING", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_MACROENABLEDDRAWING {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_MACROENABLEDDRAWING", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_MACROENABLEDSTENCIL {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_MACROENABLEDSTENCIL", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_MACROENABLEDTEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_MACROENABLEDTEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_PDF {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_PDF", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_STENCIL {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_STENCIL", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_VS_XPS {
            get {
                return ResourceManager.GetString("SAVEFILTERS_VS_XPS", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_2003_XML {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_2003_XML", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_97_2003_DOCUMENT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_97_2003_DOCUMENT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_97_2003_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_97_2003_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_DOCUMENT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_DOCUMENT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_FILTERED_WEBPAGE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_FILTERED_WEBPAGE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_MACROENABLED_DOCUMENT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_MACROENABLED_DOCUMENT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_MACROENABLED_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_MACROENABLED_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_PDF {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_PDF", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_PLAINTEXT {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_PLAINTEXT", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_RTF {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_RTF", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_SINGLEFILE_WEBPAGE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_SINGLEFILE_WEBPAGE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_TEMPLATE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_TEMPLATE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_WEBPAGE {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_WEBPAGE", resourceCulture);
            }
        }
        
        internal static string SAVEFILTERS_WORD_XML {
            get {
                return ResourceManager.GetString("SAVEFILTERS_WORD_XML", resourceCulture);
            }
        }
    }
}
