// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OutlookApi.Enums.OlItemType.
namespace NetOffice.OutlookApi.Enums
{
    public enum OlItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3
    }
}
