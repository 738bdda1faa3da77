// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OfficeApi.Enums.MsoBarPosition.
namespace NetOffice.OfficeApi.Enums
{
    public enum MsoBarPosition
    {
        msoBarLeft = 0,
        msoBarTop = 1,
        msoBarRight = 2,
        msoBarBottom = 3,
        msoBarFloating = 4,
        msoBarPopup = 5
    }
}
