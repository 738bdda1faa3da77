// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OfficeApi.Enums.MsoHyperlinkType.
namespace NetOffice.OfficeApi.Enums
{
    public enum MsoHyperlinkType
    {
        msoHyperlinkRange = 0,
        msoHyperlinkShape = 1,
        msoHyperlinkInlineShape = 2
    }
}
