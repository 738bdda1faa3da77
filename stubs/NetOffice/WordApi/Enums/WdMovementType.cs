// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdMovementType.
namespace NetOffice.WordApi.Enums
{
    public enum WdMovementType
    {
        wdMove = 0,
        wdExtend = 1
    }
}
