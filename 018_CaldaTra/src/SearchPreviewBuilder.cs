using System.Linq;
using TallComponents.PDF.TextExtraction;

namespace CaldaTra
{
    /// <summary>
    /// Splits a search match's surrounding text into the viewer's
    /// pre/match/post triple. Walks the preview and the matched glyphs in
    /// lockstep so the bolded middle covers only the matched text.
    /// </summary>
    internal static class SearchPreviewBuilder
    {
        public const int ContextLength = 40;

        public static (string pre, string match, string post) Build(TextMatch match)
        {
            string preview = match.Preview ?? "";
            // The matched text is rebuilt from the glyphs' characters, so it reflects what was
            // found rather than the query.
            string searchString = new string(match.Glyphs.SelectMany(g => g.Characters).ToArray());
            int matchStart = match.PreviewMatchOffset;

            // With no usable match or an out-of-range offset the whole preview is returned as the
            // match part.
            if (searchString.Length == 0 || matchStart < 0 || matchStart > preview.Length)
                return ("", preview, "");

            // Advance through the preview until every glyph of the matched
            // string has been consumed, leaving matchEnd just past the hit.
            int matchEnd = matchStart;
            int matchPosition = 0;
            // Preview characters that do not match are skipped but still included in the match
            // span; the loop stops at the preview end even if the match is not fully consumed.
            for (; matchPosition < searchString.Length && matchEnd < preview.Length; matchEnd++)
            {
                if (preview[matchEnd] == searchString[matchPosition])
                    matchPosition++;
            }

            return (
                preview.Substring(0, matchStart),
                preview.Substring(matchStart, matchEnd - matchStart),
                preview.Substring(matchEnd));
        }
    }
}
