// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdHeaderFooterIndex.
namespace NetOffice.WordApi.Enums
{
    public enum WdHeaderFooterIndex
    {
        wdHeaderFooterPrimary = 1,
        wdHeaderFooterFirstPage = 2,
        wdHeaderFooterEvenPages = 3
    }
}
