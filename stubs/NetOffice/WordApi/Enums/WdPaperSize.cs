// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdPaperSize.
namespace NetOffice.WordApi.Enums
{
    public enum WdPaperSize
    {
        wdPaperLetter = 2,
        wdPaperLegal = 4,
        wdPaperA4 = 7,
        wdPaperCustom = 41
    }
}
