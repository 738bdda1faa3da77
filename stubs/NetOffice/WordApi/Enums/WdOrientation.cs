// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdOrientation.
namespace NetOffice.WordApi.Enums
{
    public enum WdOrientation
    {
        wdOrientPortrait = 0,
        wdOrientLandscape = 1
    }
}
