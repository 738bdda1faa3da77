// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OutlookApi.Enums.OlEditorType.
namespace NetOffice.OutlookApi.Enums
{
    public enum OlEditorType
    {
        olEditorText = 1,
        olEditorHTML = 2,
        olEditorRTF = 3,
        olEditorWord = 4
    }
}
