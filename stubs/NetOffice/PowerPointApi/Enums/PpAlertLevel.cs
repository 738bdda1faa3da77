// Stand-in for the NetOffice Office wrapper: the enum NetOffice.PowerPointApi.Enums.PpAlertLevel.
namespace NetOffice.PowerPointApi.Enums
{
    public enum PpAlertLevel
    {
        ppAlertsNone = 1,
        ppAlertsAll = 2
    }
}
