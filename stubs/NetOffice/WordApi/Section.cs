// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Section); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    /// <summary>The one section of a stand-in document: all of it, without headers or footers.</summary>
    public partial class Section : NetOffice.COMObject
    {
        private readonly _Document document;

        internal Section(_Document document)
        {
            this.document = document;
        }

        public Range Range
        {
            get { return document.Content; }
        }

        public PageSetup PageSetup
        {
            get { return new PageSetup(); }
        }

        public HeadersFooters Headers
        {
            get { return new HeadersFooters(document); }
        }

        public HeadersFooters Footers
        {
            get { return new HeadersFooters(document); }
        }
    }
}
