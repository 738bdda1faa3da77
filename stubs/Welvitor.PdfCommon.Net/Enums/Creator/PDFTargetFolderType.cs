// Stand-in for the PDF engine the add-in drives (native, not in the tree).
namespace Welvitor.PdfCommon.Net.Enums.Creator
{
    /// <summary>Where a new PDF goes by default; the order is the order of the add-in's combo box.</summary>
    public enum PDFTargetFolderType
    {
        PDFTFMyDocuments = 0,
        PDFTFSpecificFolder = 1,
        PDFTFRecentFolder = 2,
        PDFTFOriginalFileFolder = 3
    }
}
