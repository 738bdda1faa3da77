// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdGoToItem.
namespace NetOffice.WordApi.Enums
{
    public enum WdGoToItem
    {
        wdGoToBookmark = -1,
        wdGoToSection = 0,
        wdGoToPage = 1,
        wdGoToLine = 3
    }
}
