// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi._Application): the member 031_ToPDF calls.
// Outlook is the host program and is not here; there is nothing to end.
namespace NetOffice.OutlookApi
{
    public partial class _Application
    {
        public void Quit()
        {
        }
    }
}
