// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdGoToDirection.
namespace NetOffice.WordApi.Enums
{
    public enum WdGoToDirection
    {
        wdGoToFirst = 1,
        wdGoToLast = -1,
        wdGoToNext = 2,
        wdGoToPrevious = 3
    }
}
