// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OfficeApi.Enums.MsoShapeType.
namespace NetOffice.OfficeApi.Enums
{
    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2,
        msoAutoShape = 1,
        msoPicture = 13,
        msoTextBox = 17
    }
}
