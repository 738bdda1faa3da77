// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OutlookApi.Enums.OlInspectorClose.
namespace NetOffice.OutlookApi.Enums
{
    public enum OlInspectorClose
    {
        olSave = 0,
        olDiscard = 1,
        olPromptForSave = 2
    }
}
