// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OfficeApi.Enums.MsoButtonStyle.
namespace NetOffice.OfficeApi.Enums
{
    public enum MsoButtonStyle
    {
        msoButtonAutomatic = 0,
        msoButtonIcon = 1,
        msoButtonCaption = 2,
        msoButtonIconAndCaption = 3
    }
}
