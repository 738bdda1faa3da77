// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OfficeApi.Enums.MsoTriState.
namespace NetOffice.OfficeApi.Enums
{
    public enum MsoTriState
    {
        msoFalse = 0,
        msoTrue = -1,
        msoCTrue = 1,
        msoTriStateToggle = -3,
        msoTriStateMixed = -2
    }
}
