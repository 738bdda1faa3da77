// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.IRibbonControl); Office is the host program, state is kept in memory.
namespace NetOffice.OfficeApi
{
    public partial interface IRibbonControl
    {
        string Id { get; }

        object Context { get; }

        string Tag { get; }
    }
}
