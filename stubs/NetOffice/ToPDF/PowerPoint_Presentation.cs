// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi._Presentation): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
using NetOffice.PowerPointApi.Enums;

namespace NetOffice.PowerPointApi
{
    public partial class _Presentation
    {
        public PrintOptions PrintOptions
        {
            get { return GetOrCreate("PrintOptions", () => new PrintOptions()); }
        }

        public void ExportAsFixedFormat(string path, PpFixedFormatType fixedFormatType, PpFixedFormatIntent intent,
            bool frameSlides, PpPrintHandoutOrder handoutOrder, PpPrintOutputType outputType, bool printHiddenSlides,
            PrintRange printRange, PpPrintRangeType rangeType, string slideShowName, bool includeDocProperties,
            bool keepIRMSettings, bool docStructureTags, bool bitmapMissingFonts, bool useISO19005_1)
        {
            StandInExport.WritePdf(FullName, path);
        }

        public void ExportAsFixedFormat2(string path, PpFixedFormatType fixedFormatType, PpFixedFormatIntent intent,
            bool frameSlides, PpPrintHandoutOrder handoutOrder, PpPrintOutputType outputType, bool printHiddenSlides,
            PrintRange printRange, PpPrintRangeType rangeType, string slideShowName, bool includeDocProperties,
            bool keepIRMSettings, bool docStructureTags, bool bitmapMissingFonts, bool useISO19005_1, bool includeMarkup)
        {
            StandInExport.WritePdf(FullName, path);
        }
    }
}
