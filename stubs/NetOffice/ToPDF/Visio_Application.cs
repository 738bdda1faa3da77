// Stand-in for the NetOffice Office wrapper (NetOffice.VisioApi._Application): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
namespace NetOffice.VisioApi
{
    public partial class _Application
    {
        public Documents Documents
        {
            get { return GetOrCreate("Documents", () => new Documents()); }
        }

        public bool Visible
        {
            get { return Get<bool>("Visible"); }
            set { Set("Visible", value); }
        }

        /// <summary>
        /// The stand-in answers as Office 2016.
        /// </summary>
        public string Version
        {
            get { return "16.0"; }
        }

        public void Quit()
        {
        }
    }
}
