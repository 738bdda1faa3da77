// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Paragraph); Office is the host program, state is kept in memory.
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public partial class Paragraph : NetOffice.COMObject
    {
        private readonly _Document document;
        private readonly DocumentModel.ParagraphSpan span;

        internal Paragraph(_Document document, DocumentModel.ParagraphSpan span)
        {
            this.document = document;
            this.span = span;
        }

        public Range Range
        {
            get { return new Range(document, span.Start, span.End); }
        }

        public WdOutlineLevel OutlineLevel
        {
            get { return (WdOutlineLevel)span.OutlineLevel; }
        }

        public object Style
        {
            get { return span.Style; }
        }

        /// <summary>
        /// Indents, alignment and spacing are fixed here, while Word reports each paragraph's own
        /// formatting.
        /// </summary>
        public float LeftIndent { get { return 0f; } }

        public float FirstLineIndent { get { return 0f; } }

        public WdParagraphAlignment Alignment { get { return WdParagraphAlignment.wdAlignParagraphLeft; } }

        public WdLineSpacing LineSpacingRule { get { return WdLineSpacing.wdLineSpaceSingle; } }

        public float LineSpacing { get { return DocumentModel.LineHeight; } }
    }
}
