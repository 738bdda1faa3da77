// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.IRibbonUI); Office is the host program, state is kept in memory.
namespace NetOffice.OfficeApi
{
    public partial interface IRibbonUI
    {
        void Invalidate();

        void InvalidateControl(string controlID);
    }
}
