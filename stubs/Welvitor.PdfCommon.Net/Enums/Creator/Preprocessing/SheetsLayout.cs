// Stand-in for the PDF engine the add-in drives (native, not in the tree).
namespace Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing
{
    /// <summary>What part of a workbook the Excel provider prints.</summary>
    public enum SheetsLayout
    {
        ActiveSheets = 0,
        Workbook = 1,
        Selection = 2
    }
}
