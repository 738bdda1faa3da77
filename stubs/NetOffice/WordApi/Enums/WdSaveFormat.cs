// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdSaveFormat.
namespace NetOffice.WordApi.Enums
{
    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatTemplate = 1,
        wdFormatText = 2,
        wdFormatRTF = 6,
        wdFormatHTML = 8,
        wdFormatFilteredHTML = 10,
        wdFormatXMLDocument = 12,
        wdFormatDocumentDefault = 16,
        wdFormatPDF = 17
    }
}
