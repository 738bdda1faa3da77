// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OutlookApi.Enums.OlSaveAsType.
namespace NetOffice.OutlookApi.Enums
{
    public enum OlSaveAsType
    {
        olTXT = 0,
        olRTF = 1,
        olTemplate = 2,
        olMSG = 3,
        olDoc = 4,
        olHTML = 5,
        olVCard = 6,
        olVCal = 7,
        olICal = 8,
        olMSGUnicode = 9,
        olMHTML = 10
    }
}
