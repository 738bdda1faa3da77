// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdEndnoteLocation.
namespace NetOffice.WordApi.Enums
{
    public enum WdEndnoteLocation
    {
        wdEndOfSection = 0,
        wdEndOfDocument = 1
    }
}
