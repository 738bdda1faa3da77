// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdLineSpacing.
namespace NetOffice.WordApi.Enums
{
    public enum WdLineSpacing
    {
        wdLineSpaceSingle = 0,
        wdLineSpace1pt5 = 1,
        wdLineSpaceDouble = 2,
        wdLineSpaceAtLeast = 3,
        wdLineSpaceExactly = 4,
        wdLineSpaceMultiple = 5
    }
}
