// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdFieldType.
namespace NetOffice.WordApi.Enums
{
    public enum WdFieldType
    {
        wdFieldEmpty = -1,
        wdFieldRef = 3,
        wdFieldPageRef = 37,
        wdFieldHyperlink = 88
    }
}
