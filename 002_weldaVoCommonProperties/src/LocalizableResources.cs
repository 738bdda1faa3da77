/*
 * Publishes a fixed set of named strings as static read-only properties, each of which fetches its
 * text on demand by passing its own key and resourceCulture to ResourceManager.GetString. The
 * getters keep no state of their own: ResourceManager and resourceCulture are read at every
 * access, so a read returns text for whatever culture is set at that moment. No call order is
 * needed. Members appear in ordinal order of their keys, which is why XML_FILTER comes last: "XL_"
 * and "XML" differ at the second character, and L sorts before M.
 */
namespace weldaVo.Common.Properties {
    public partial class LocalizableResources {
        
        /// <summary>
        /// Each key literal is spelled exactly like its property name. Because it is a plain
        /// string, renaming the property leaves the key unchanged, and a mistyped key is not caught
        /// by the compiler; it only shows up when the property is read at run time.
        /// </summary>
        public static string XL_BINARY_WB_12 {
            get {
                // Nothing is cached here, so two reads of the same property can return different
                // text if resourceCulture changes between them.
                return ResourceManager.GetString("XL_BINARY_WB_12", resourceCulture);
            }
        }
        
        /// <summary>
        /// XL_CSV, XL_CSV_MAC and XL_CSV_MSDOS are three independent lookups. A suffixed key does
        /// not fall back to XL_CSV in this code.
        /// </summary>
        public static string XL_CSV {
            get {
                return ResourceManager.GetString("XL_CSV", resourceCulture);
            }
        }
        
        public static string XL_CSV_MAC {
            get {
                return ResourceManager.GetString("XL_CSV_MAC", resourceCulture);
            }
        }
        
        public static string XL_CSV_MSDOS {
            get {
                return ResourceManager.GetString("XL_CSV_MSDOS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing digit is part of the key, so XL_DBF2, XL_DBF3 and XL_DBF4 each need their
        /// own resource entry. Adding another variant means adding both a property and a matching
        /// key.
        /// </summary>
        public static string XL_DBF2 {
            get {
                return ResourceManager.GetString("XL_DBF2", resourceCulture);
            }
        }
        
        public static string XL_DBF3 {
            get {
                return ResourceManager.GetString("XL_DBF3", resourceCulture);
            }
        }
        
        public static string XL_DBF4 {
            get {
                return ResourceManager.GetString("XL_DBF4", resourceCulture);
            }
        }
        
        public static string XL_DIF {
            get {
                return ResourceManager.GetString("XL_DIF", resourceCulture);
            }
        }
        
        public static string XL_EXCEL2 {
            get {
                return ResourceManager.GetString("XL_EXCEL2", resourceCulture);
            }
        }
        
        public static string XL_EXCEL3 {
            get {
                return ResourceManager.GetString("XL_EXCEL3", resourceCulture);
            }
        }
        
        public static string XL_EXCEL4 {
            get {
                return ResourceManager.GetString("XL_EXCEL4", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is distinct from XL_EXCEL4 above. Reading one never returns the other's text.
        /// </summary>
        public static string XL_EXCEL4_WORKBOOK {
            get {
                return ResourceManager.GetString("XL_EXCEL4_WORKBOOK", resourceCulture);
            }
        }
        
        public static string XL_EXCEL5 {
            get {
                return ResourceManager.GetString("XL_EXCEL5", resourceCulture);
            }
        }
        
        public static string XL_EXCEL9795 {
            get {
                return ResourceManager.GetString("XL_EXCEL9795", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five XL_FILTER_ properties (ADDIN, ALL_FILES, EXCEL_FILES, TEMPLATES, TEXT_FILES)
        /// share only a prefix. Each is a separate lookup with no grouping logic here.
        /// </summary>
        public static string XL_FILTER_ADDIN {
            get {
                return ResourceManager.GetString("XL_FILTER_ADDIN", resourceCulture);
            }
        }
        
        public static string XL_FILTER_ALL_FILES {
            get {
                return ResourceManager.GetString("XL_FILTER_ALL_FILES", resourceCulture);
            }
        }
        
        public static string XL_FILTER_EXCEL_FILES {
            get {
                return ResourceManager.GetString("XL_FILTER_EXCEL_FILES", resourceCulture);
            }
        }
        
        public static string XL_FILTER_TEMPLATES {
            get {
                return ResourceManager.GetString("XL_FILTER_TEMPLATES", resourceCulture);
            }
        }
        
        public static string XL_FILTER_TEXT_FILES {
            get {
                return ResourceManager.GetString("XL_FILTER_TEXT_FILES", resourceCulture);
            }
        }
        
        public static string XL_HTML {
            get {
                return ResourceManager.GetString("XL_HTML", resourceCulture);
            }
        }
        
        /// <summary>
        /// XL_MACRO_TEMPLATE_12 sorts ahead of the plain XL_TEMPLATE keys because ordering is by
        /// the whole key, and "MACRO" comes before "TEMPLATE".
        /// </summary>
        public static string XL_MACRO_TEMPLATE_12 {
            get {
                return ResourceManager.GetString("XL_MACRO_TEMPLATE_12", resourceCulture);
            }
        }
        
        public static string XL_MACRO_WB_12 {
            get {
                return ResourceManager.GetString("XL_MACRO_WB_12", resourceCulture);
            }
        }
        
        public static string XL_MUI_WARNING {
            get {
                return ResourceManager.GetString("XL_MUI_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two numbered warning keys are fetched independently, and nothing in these getters
        /// joins or orders them. Any text that spans both is put together outside this class.
        /// </summary>
        public static string XL_NONNATIVE_FORMAT_WARNING1 {
            get {
                return ResourceManager.GetString("XL_NONNATIVE_FORMAT_WARNING1", resourceCulture);
            }
        }
        
        public static string XL_NONNATIVE_FORMAT_WARNING2 {
            get {
                return ResourceManager.GetString("XL_NONNATIVE_FORMAT_WARNING2", resourceCulture);
            }
        }
        
        public static string XL_NORMAL {
            get {
                return ResourceManager.GetString("XL_NORMAL", resourceCulture);
            }
        }
        
        public static string XL_STRICT_OPENXML {
            get {
                return ResourceManager.GetString("XL_STRICT_OPENXML", resourceCulture);
            }
        }
        
        public static string XL_SYLK {
            get {
                return ResourceManager.GetString("XL_SYLK", resourceCulture);
            }
        }
        
        /// <summary>
        /// XL_TEMPLATE, XL_TEMPLATE_12 and XL_TEMPLATE_97 are separate entries. The unsuffixed key
        /// has no numeric part and is not a default for the other two.
        /// </summary>
        public static string XL_TEMPLATE {
            get {
                return ResourceManager.GetString("XL_TEMPLATE", resourceCulture);
            }
        }
        
        public static string XL_TEMPLATE_12 {
            get {
                return ResourceManager.GetString("XL_TEMPLATE_12", resourceCulture);
            }
        }
        
        public static string XL_TEMPLATE_97 {
            get {
                return ResourceManager.GetString("XL_TEMPLATE_97", resourceCulture);
            }
        }
        
        public static string XL_TEXT {
            get {
                return ResourceManager.GetString("XL_TEXT", resourceCulture);
            }
        }
        
        public static string XL_TEXT_MAC {
            get {
                return ResourceManager.GetString("XL_TEXT_MAC", resourceCulture);
            }
        }
        
        public static string XL_TEXT_MSDOS {
            get {
                return ResourceManager.GetString("XL_TEXT_MSDOS", resourceCulture);
            }
        }
        
        public static string XL_TEXT_PRINTER {
            get {
                return ResourceManager.GetString("XL_TEXT_PRINTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key has no underscore between UNICODE and TEXT. Spelling it XL_UNICODE_TEXT would
        /// address a different entry.
        /// </summary>
        public static string XL_UNICODETEXT {
            get {
                return ResourceManager.GetString("XL_UNICODETEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The seven XL_WK and XL_WQ-adjacent keys append their suffixes directly, as in XL_WK1ALL
        /// and XL_WK3FM3, with no extra underscore. Any new key in this family must match that
        /// spelling exactly.
        /// </summary>
        public static string XL_WK1 {
            get {
                return ResourceManager.GetString("XL_WK1", resourceCulture);
            }
        }
        
        public static string XL_WK1ALL {
            get {
                return ResourceManager.GetString("XL_WK1ALL", resourceCulture);
            }
        }
        
        public static string XL_WK1FMT {
            get {
                return ResourceManager.GetString("XL_WK1FMT", resourceCulture);
            }
        }
        
        public static string XL_WK3 {
            get {
                return ResourceManager.GetString("XL_WK3", resourceCulture);
            }
        }
        
        public static string XL_WK3FM3 {
            get {
                return ResourceManager.GetString("XL_WK3FM3", resourceCulture);
            }
        }
        
        public static string XL_WK4 {
            get {
                return ResourceManager.GetString("XL_WK4", resourceCulture);
            }
        }
        
        public static string XL_WKS {
            get {
                return ResourceManager.GetString("XL_WKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// XL_WORKBOOK_12 and XL_WORKBOOK_97 are two distinct keys. The numeric suffix is the only
        /// thing that separates them.
        /// </summary>
        public static string XL_WORKBOOK_12 {
            get {
                return ResourceManager.GetString("XL_WORKBOOK_12", resourceCulture);
            }
        }
        
        public static string XL_WORKBOOK_97 {
            get {
                return ResourceManager.GetString("XL_WORKBOOK_97", resourceCulture);
            }
        }
        
        public static string XL_WQ1 {
            get {
                return ResourceManager.GetString("XL_WQ1", resourceCulture);
            }
        }
        
        /// <summary>
        /// XL_XML2003_12 and XL_XMLDATA_12 both end in _12 but are unrelated lookups. In ordinal
        /// order the digit 2 sorts before D, which places XL_XML2003_12 first.
        /// </summary>
        public static string XL_XML2003_12 {
            get {
                return ResourceManager.GetString("XL_XML2003_12", resourceCulture);
            }
        }
        
        public static string XL_XMLDATA_12 {
            get {
                return ResourceManager.GetString("XL_XMLDATA_12", resourceCulture);
            }
        }


        /// <summary>
        /// This property uses the XML_ prefix rather than XL_. It is looked up the same way as the
        /// others and depends on the same resourceCulture value read at call time.
        /// </summary>
        public static string XML_FILTER {
            get {
                return ResourceManager.GetString("XML_FILTER", resourceCulture);
            }
        }
    }
}
