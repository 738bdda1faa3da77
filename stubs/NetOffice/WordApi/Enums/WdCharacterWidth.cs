// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdCharacterWidth.
namespace NetOffice.WordApi.Enums
{
    public enum WdCharacterWidth
    {
        wdWidthFullWidth = 7,
        wdWidthHalfWidth = 6
    }
}
