// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OfficeApi.Enums.MsoControlType.
namespace NetOffice.OfficeApi.Enums
{
    public enum MsoControlType
    {
        msoControlCustom = 0,
        msoControlButton = 1,
        msoControlEdit = 2,
        msoControlDropdown = 3,
        msoControlComboBox = 4,
        msoControlPopup = 10
    }
}
