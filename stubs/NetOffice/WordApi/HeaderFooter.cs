// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.HeaderFooter); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    /// <summary>An empty header or footer: stand-in documents have none.</summary>
    public partial class HeaderFooter : NetOffice.COMObject
    {
        private readonly _Document document;

        internal HeaderFooter(_Document document)
        {
            this.document = document;
        }

        public bool Exists
        {
            get { return false; }
        }

        public Range Range
        {
            get { return new Range(document, 0, 0); }
        }
    }
}
