// Stand-in for the PDF engine the add-in drives (native, not in the tree).
namespace Welvitor.PdfCommon.Net.Api
{
    public enum FResults
    {
        OK = 0,
        Failed = 1
    }
}
