// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdAlertLevel.
namespace NetOffice.WordApi.Enums
{
    public enum WdAlertLevel
    {
        wdAlertsNone = 0,
        wdAlertsMessageBox = -2,
        wdAlertsAll = -1
    }
}
