// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Range); Office is the host program, state is kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    /// <summary>A span [Start, End) of a document's text.</summary>
    public partial class Range : NetOffice.COMObject
    {
        private readonly _Document document;
        private int start;
        private int end;

        internal Range(_Document document, int start, int end)
        {
            this.document = document;
            int length = document.Model.Text.Length;
            this.start = Math.Max(0, Math.Min(start, length));
            this.end = Math.Max(this.start, Math.Min(end, length));
        }

        public int Start
        {
            get { return start; }
            set { start = Math.Max(0, Math.Min(value, document.Model.Text.Length)); if (end < start) end = start; }
        }

        public int End
        {
            get { return end; }
            set { end = Math.Max(0, Math.Min(value, document.Model.Text.Length)); if (start > end) start = end; }
        }

        public string Text
        {
            get { return document.Model.Text.Substring(start, end - start); }
        }

        public Document Document
        {
            get { return document as Document ?? new Document(null, document); }
        }

        public Range Duplicate
        {
            get { return new Range(document, start, end); }
        }

        /// <summary>Page numbers are those of the range's end; positions are those of its start.</summary>
        public object Information(WdInformation type)
        {
            int page; float x, y;
            switch (type)
            {
                case WdInformation.wdActiveEndPageNumber:
                case WdInformation.wdActiveEndAdjustedPageNumber:
                    document.Model.Locate(end, out page, out x, out y);
                    return page;
                case WdInformation.wdNumberOfPagesInDocument:
                    return document.Model.PageCount;
                case WdInformation.wdActiveEndSectionNumber:
                    // Always section 1 in this stub, which has a single section; Word gives the
                    // number of the section holding the range's end.
                    return 1;
                case WdInformation.wdHorizontalPositionRelativeToPage:
                    document.Model.Locate(start, out page, out x, out y);
                    return x;
                case WdInformation.wdVerticalPositionRelativeToPage:
                    document.Model.Locate(start, out page, out x, out y);
                    return y;
                default:
                    // Any other information type throws here, where Word answers many more types.
                    throw new System.Runtime.InteropServices.COMException("Information type not supported.");
            }
        }

        public Paragraphs Paragraphs
        {
            get
            {
                return new Paragraphs(document.Model.Paragraphs
                    .Where(p => p.Start <= end && p.End > start && (p.Start < end || start == end))
                    .Select(p => new Paragraph(document, p)));
            }
        }

        public Characters Characters
        {
            get { return new Characters(Enumerable.Range(start, end - start).Select(i => new Range(document, i, i + 1))); }
        }

        public Words Words
        {
            get
            {
                // Words are split only at whitespace here, each keeping its trailing whitespace;
                // Word also makes punctuation marks words of their own.
                var words = new List<Range>();
                int i = start;
                while (i < end)
                {
                    int j = i;
                    while (j < end && !char.IsWhiteSpace(document.Model.Text[j])) j++;
                    while (j < end && char.IsWhiteSpace(document.Model.Text[j])) j++;
                    words.Add(new Range(document, i, Math.Max(j, i + 1)));
                    i = Math.Max(j, i + 1);
                }
                return new Words(words);
            }
        }

        public Font Font
        {
            get
            {
                var levels = document.Model.Paragraphs.Where(p => p.Start < Math.Max(end, start + 1) && p.End > start).Select(p => p.OutlineLevel).Distinct().ToList();
                return new Font(levels.Count == 1 ? Font.SizeOf(levels[0]) : (levels.Count == 0 ? 12f : (float)WdConstants.wdUndefined));
            }
        }

        public WdCharacterWidth CharacterWidth
        {
            // Always half-width in this stub, whatever the text; Word reports the width of the
            // range's characters.
            get { return WdCharacterWidth.wdWidthHalfWidth; }
        }

        public PageSetup PageSetup
        {
            get { return new PageSetup(); }
        }

        public Frames Frames
        {
            // Frames, and InlineShapes below, are always empty in this stub, unlike Word, which
            // lists the ones in the range.
            get { return new Frames(); }
        }

        public Sections Sections
        {
            get { return new Sections(new[] { new Section(document) }); }
        }

        public Hyperlinks Hyperlinks
        {
            get
            {
                return new Hyperlinks(document.Model.Links
                    .Where(l => l.Start >= start && l.End <= end)
                    .Select(l => new Hyperlink(document, l)));
            }
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(); }
        }

        public ListFormat ListFormat
        {
            get { return new ListFormat(); }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return GetOrCreate("ParagraphFormat", () => new ParagraphFormat(10)); }
        }

        public void Select()
        {
            if (document.Application != null)
                document.Application.Selection.SetRange(document, start, end);
        }
    }
}
