// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Bookmark); Office is the host program, state is kept in memory.
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public partial class Bookmark : NetOffice.COMObject
    {
        private readonly _Document document;
        private readonly DocumentModel.BookmarkSpan span;

        internal Bookmark(_Document document, DocumentModel.BookmarkSpan span)
        {
            this.document = document;
            this.span = span;
        }

        public string Name { get { return span.Name; } }

        public Range Range { get { return new Range(document, span.Start, span.End); } }

        public WdStoryType StoryType { get { return WdStoryType.wdMainTextStory; } }
    }
}
