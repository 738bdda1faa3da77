// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.HeadersFooters); Office is the host program, state is kept in memory.
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public partial class HeadersFooters : NetOffice.COMObject
    {
        private readonly _Document document;

        internal HeadersFooters(_Document document)
        {
            this.document = document;
        }

        public HeaderFooter this[WdHeaderFooterIndex index]
        {
            get { return new HeaderFooter(document); }
        }
    }
}
