/*
 * Provides a base for reading Office document properties into converter settings, plus a factory
 * that picks the right extractor. For a path the factory chooses by lowercased file extension, and
 * for a live object by COM type name. It returns null when nothing matches.
 */
using System.IO;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Wrappers.ComUtils;

namespace Welvitor.OfficeAddin.Net.OfficeDocumentProperties
{
    abstract public class PropertiesExtractor
    {
        /// <summary>
        /// Each constructor sets exactly one of the two sources; subclasses test sourceDocument for
        /// null to choose between them.
        /// </summary>
        protected string sourceFullName = string.Empty;
	    protected object sourceDocument;

        abstract public void ApplyToPDFCreator(IConverterSettings converterSettings, AddinManagerBase addinManager);

        public PropertiesExtractor(string sourceFullName)
        {
            this.sourceFullName = sourceFullName;
        }

        public PropertiesExtractor(object sourceDocument)
        {
            this.sourceDocument = sourceDocument;
        }
    }
    
    // Factory class that creates the PropertiesExtractor 
    public class PropertiesExtractorFactory
    {
        public static PropertiesExtractor MakePropertiesExtractor(string sourceFullName)
        {
            string extension = Path.GetExtension(sourceFullName.ToLower());

            // Only Word files are handled by path, e.g. Report.DOCX matches .docx, while
            // report.xlsx gives null.
            if (".doc".Equals(extension) || ".docx".Equals(extension) || ".rtf".Equals(extension))
                return new WordPropertiesExtractor(sourceFullName);

            return null;
        }

        public static PropertiesExtractor MakePropertiesExtractor(object sourceDocument)
        {
            string extension = ComHelper.GetTypeName(sourceDocument);

            if (extension.Equals("_Document"))
                return new WordPropertiesExtractor(sourceDocument);
            if (extension.Equals("_Workbook"))
                return new ExcelPropertiesExtractor(sourceDocument);
            if (extension.Equals("_Presentation"))
                return new PowerPointPropertiesExtractor(sourceDocument);

            return null;
        }
    }
}
