// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OutlookApi.Enums.OlCalendarMailFormat.
namespace NetOffice.OutlookApi.Enums
{
    public enum OlCalendarMailFormat
    {
        olCalendarMailFormatDailySchedule = 0,
        olCalendarMailFormatEventList = 1
    }
}
