using System.Text.RegularExpressions;

namespace CaldaTra;

public class RichTextUtils
{
    /// <summary>
    /// Matches only when the first non-whitespace text opens a body tag, in any case: "
    /// &lt;BODY&gt;" matches, "&lt;p&gt;&lt;body&gt;" does not. Null and empty input are never rich
    /// text.
    /// </summary>
    private static Regex bodyRegex = new Regex(@"^\s*<\s*body", RegexOptions.IgnoreCase);

    public static bool IsRichText(string input) => !string.IsNullOrEmpty(input) && bodyRegex.IsMatch(input);

    /// <summary>
    /// True when caption text must bypass the TCPPK text-field rectangle, which the viewer has to use
    /// so its native renderer does not double-draw the displayed value. That re-enables the native
    /// tab-align defect (the property meant to align values, e.g. right-aligning prices, lands on a
    /// label), so such captions are drawn by the backend instead.
    /// </summary>
    public static bool NeedsBackendCaptionRendering(string input) =>
        IsRichText(input) || (!string.IsNullOrEmpty(input) && input.IndexOf('\t') >= 0);
}
