// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.IRibbonExtensibility); Office is the host program, state is kept in memory.
namespace NetOffice.OfficeApi
{
    public partial interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }
}
