// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdConstants.
namespace NetOffice.WordApi.Enums
{
    public enum WdConstants
    {
        wdUndefined = 9999999,
        wdToggle = 9999998,
        wdForward = 1073741823,
        wdBackward = -1073741823
    }
}
