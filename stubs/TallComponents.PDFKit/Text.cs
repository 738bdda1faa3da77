// Stand-in for TallComponents PDFKit.NET: text search on a page. The page text and glyph positions
// come from PdfPig.
using UglyToad.PdfPig;

namespace TallComponents.PDF.TextExtraction
{
    public class TextFindCriteria
    {
        public TextFindCriteria(string text, bool matchWholeWord, bool matchCase)
        {
            Text = text; MatchWholeWord = matchWholeWord; MatchCase = matchCase;
        }
        public string Text { get; }
        public bool MatchWholeWord { get; }
        public bool MatchCase { get; }
        public int PreviewContextLength { get; set; } = 40;
    }

    public class Glyph
    {
        public System.Drawing.PointF TopLeft { get; set; }
        public System.Drawing.PointF TopRight { get; set; }
        public System.Drawing.PointF BottomLeft { get; set; }
        public System.Drawing.PointF BottomRight { get; set; }
        public char[] Characters { get; set; }
    }

    public class TextMatch
    {
        public Page Page { get; set; }
        public List<Glyph> Glyphs { get; } = new();
        public string Preview { get; set; }
        public int PreviewMatchOffset { get; set; }
    }

    internal static class TextSearch
    {
        public static IEnumerable<TextMatch> Find(Page page, TextFindCriteria criteria)
        {
            var results = new List<TextMatch>();
            if (page.Document == null || string.IsNullOrEmpty(criteria.Text)) return results;
            var buffer = new MemoryStream();
            page.Document.Write(buffer);
            using var pdf = PdfDocument.Open(buffer.ToArray());
            var letters = pdf.GetPage(page.Index + 1).Letters.Where(l => !string.IsNullOrEmpty(l.Value)).ToList();
            var text = string.Concat(letters.Select(l => l.Value[0]));
            var comparison = criteria.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int i = text.IndexOf(criteria.Text, comparison); i >= 0; i = text.IndexOf(criteria.Text, i + 1, comparison))
            {
                int end = i + criteria.Text.Length;
                if (criteria.MatchWholeWord && ((i > 0 && char.IsLetterOrDigit(text[i - 1])) || (end < text.Length && char.IsLetterOrDigit(text[end]))))
                    continue;
                int start = Math.Max(0, i - criteria.PreviewContextLength);
                var match = new TextMatch
                {
                    Page = page,
                    Preview = text.Substring(start, Math.Min(text.Length, end + criteria.PreviewContextLength) - start),
                    PreviewMatchOffset = i - start
                };
                for (int k = i; k < end; k++)
                {
                    var box = letters[k].GlyphRectangle;
                    match.Glyphs.Add(new Glyph
                    {
                        TopLeft = new System.Drawing.PointF((float)box.Left, (float)box.Top),
                        TopRight = new System.Drawing.PointF((float)box.Right, (float)box.Top),
                        BottomLeft = new System.Drawing.PointF((float)box.Left, (float)box.Bottom),
                        BottomRight = new System.Drawing.PointF((float)box.Right, (float)box.Bottom),
                        Characters = new[] { text[k] }
                    });
                }
                results.Add(match);
            }
            return results;
        }
    }
}
