namespace Welvitor.OfficeAddin.Net.Common.Enums
{
    /// <summary>
    /// How several converted items are packaged: one PDF each, all in one PDF, or a portfolio.
    /// </summary>
    public enum GroupingPDF
    {
        Separate = 0,
        All = 1,
        Portfolio = 2,
        Off = Separate,
        PDFFiles = Separate,
        Combine = All
    }
}
