// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OutlookApi.Enums.OlAttachmentType.
namespace NetOffice.OutlookApi.Enums
{
    public enum OlAttachmentType
    {
        olByValue = 1,
        olByReference = 4,
        olEmbeddeditem = 5,
        olOLE = 6
    }
}
