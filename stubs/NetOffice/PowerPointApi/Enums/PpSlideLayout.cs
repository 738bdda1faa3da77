// Stand-in for the NetOffice Office wrapper: the enum NetOffice.PowerPointApi.Enums.PpSlideLayout (the value the add-in uses).
namespace NetOffice.PowerPointApi.Enums
{
    public enum PpSlideLayout
    {
        ppLayoutBlank = 12
    }
}
