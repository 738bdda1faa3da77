// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi._Application): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
namespace NetOffice.ExcelApi
{
    public partial class _Application
    {
        public bool IgnoreRemoteRequests
        {
            get { return Get<bool>("IgnoreRemoteRequests"); }
            set { Set("IgnoreRemoteRequests", value); }
        }
    }
}
