// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdBuiltinStyle.
namespace NetOffice.WordApi.Enums
{
    public enum WdBuiltinStyle
    {
        wdStyleNormal = -1,
        wdStyleHeading1 = -2,
        wdStyleHeading2 = -3,
        wdStyleHeading3 = -4,
        wdStyleHeading4 = -5,
        wdStyleHeading5 = -6,
        wdStyleHeading6 = -7,
        wdStyleHeading7 = -8,
        wdStyleHeading8 = -9,
        wdStyleHeading9 = -10
    }
}
