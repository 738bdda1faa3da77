// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Hyperlink); Office is the host program, state is kept in memory.
using NetOffice.OfficeApi.Enums;

namespace NetOffice.WordApi
{
    public partial class Hyperlink : NetOffice.COMObject
    {
        private readonly _Document document;
        private readonly DocumentModel.LinkSpan span;

        internal Hyperlink(_Document document, DocumentModel.LinkSpan span)
        {
            this.document = document;
            this.span = span;
        }

        public string Address { get { return span.Address; } }

        public string SubAddress { get { return span.SubAddress; } }

        /// <summary>
        /// ScreenTip repeats the address here, while Word returns only a screen tip the user has
        /// set.
        /// </summary>
        public string ScreenTip { get { return string.IsNullOrEmpty(span.Address) ? span.SubAddress : span.Address; } }

        public MsoHyperlinkType Type { get { return MsoHyperlinkType.msoHyperlinkRange; } }

        public Range Range { get { return new Range(document, span.Start, span.End); } }

        public Shape Shape { get { return null; } }
    }
}
