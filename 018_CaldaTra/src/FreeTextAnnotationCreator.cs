/*
 * Maps free-text annotations between the FreeTextAnnotation model and the library's FreeText in
 * both directions. Writing compares each model property with the stored value, using tolerances
 * for numbers, and assigns only when the annotation is new or the value differs. A change to font,
 * alignment or spacing also rebuilds a CSS-like default style string from the model. Callout
 * geometry is written only for the callout intent, with Y coordinates flipped against the page
 * height. Reading maps the stored values back, converting /DA font mnemonics to family names and
 * taking word and line spacing from the rich text body style when the stored values are zero.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Markups;

namespace CaldaTra
{
    public class FreeTextAnnotationCreator : MarkupAnnotationCreator<FreeText, FreeTextAnnotation>
    {
        /// <summary>
        /// Intent value for which UpdateCallout writes the end style, callout line and rectangle
        /// insets.
        /// </summary>
        public const string CalloutIntent = "FreeTextCallout";

        // Maps /DA font mnemonics of the standard fonts to their family names.
        private static readonly Dictionary<string, string> StandardFontMnemonics =
            new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
                ["Helv"] = "Helvetica",
                ["HeBo"] = "Helvetica",
                ["HeOb"] = "Helvetica",
                ["HeBO"] = "Helvetica",
                ["Cour"] = "Courier",
                ["CoBo"] = "Courier",
                ["CoOb"] = "Courier",
                ["CoBO"] = "Courier",
                ["TiRo"] = "Times",
                ["TiBo"] = "Times",
                ["TiIt"] = "Times",
                ["TiBI"] = "Times",
                ["Symb"] = "Symbol",
                ["ZaDb"] = "ZapfDingbats",
            };

        // Inverse of StandardFontMnemonics.
        private static readonly Dictionary<string, string> FamilyToMnemonic =
            new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
                ["Helvetica"] = "Helv",
                ["Courier"] = "Cour",
                ["Times"] = "TiRo",
                ["Symbol"] = "Symb",
                ["ZapfDingbats"] = "ZaDb",
            };

        /// <summary>
        /// Converts a /DA font name to its family name. Unknown names are returned unchanged.
        /// </summary>
        private static string ResolveFontFamily(string daFontName)
        {
            // Null or empty names become an empty string, and lookups ignore case, so helv also
            // yields Helvetica.
            if (string.IsNullOrEmpty(daFontName))
            {
                return "";
            }
            return StandardFontMnemonics.TryGetValue(daFontName, out var mapped) ? mapped : daFontName;
        }

        /// <summary>
        /// Inverse of ResolveFontFamily: maps a font family back to its /DA font mnemonic.
        /// Identity pass-through when no mapping exists.
        /// </summary>
        private static string ResolveDaFontName(string fontFamily)
        {
            // Each family maps to its regular mnemonic, so a stored HeBo that reads as Helvetica
            // is written back as Helv whenever the font gets assigned.
            if (string.IsNullOrEmpty(fontFamily))
            {
                return fontFamily;
            }
            return FamilyToMnemonic.TryGetValue(fontFamily, out var mapped) ? mapped : fontFamily;
        }

        protected override void UpdateMarkupImplementationSpecific(FreeTextAnnotation text, FreeText tcText, bool isNew)
        {
            var fillColor = Converters.ConvertColor(text.InteriorColor);
            var orientation = Converters.ConvertOrientation(text.Orientation);
            var textColor = Converters.ConvertColor(text.TextColor);

            // Each property is compared with its stored value and assigned only when new or
            // different; font size uses a tolerance argument of 0.1, so a model 12.05 against a
            // stored 12 leaves the stored size alone.
            if (isNew || !DoublesEqual(text.FontSize, tcText.FontSize, 0.1))
            {
                tcText.FontSize = text.FontSize;
            }
            if (isNew || !ColorsEqual(fillColor, tcText.InteriorColor))
            {
                tcText.InteriorColor = fillColor;
            }
            if (isNew || orientation != tcText.Orientation)
            {
                tcText.Orientation = orientation;
            }
            if (isNew || !ColorsEqual(textColor, tcText.TextColor))
            {
                tcText.TextColor = textColor;
            }

            var styleChanged = false;
            // An empty model font name keeps whatever font is stored. The comparison goes through
            // ResolveFontFamily, so a model Helvetica matches a stored Helv or HeBo and nothing is
            // rewritten.
            if (!string.IsNullOrEmpty(text.FontName))
            {
                if (isNew || text.FontName != ResolveFontFamily(tcText.FontName))
                {
                    tcText.FontName = ResolveDaFontName(text.FontName);
                    styleChanged = true;
                }
            }
            if (isNew || text.TextAlignment != tcText.TextAlignment)
            {
                tcText.TextAlignment = text.TextAlignment;
                styleChanged = true;
            }
            // Spacing values use a tolerance argument of 0.01; CharacterSpacing, WordSpacing and
            // LineSpacing correspond to CharacterSpace, WordSpace and Leading.
            if (isNew || !DoublesEqual(text.CharacterSpacing, tcText.CharacterSpace, 0.01))
            {
                tcText.CharacterSpace = text.CharacterSpacing;
                styleChanged = true;
            }
            if (isNew || !DoublesEqual(text.WordSpacing, tcText.WordSpace, 0.01))
            {
                tcText.WordSpace = text.WordSpacing;
                styleChanged = true;
            }
            if (isNew || !DoublesEqual(text.LineSpacing, tcText.Leading, 0.01))
            {
                tcText.Leading = text.LineSpacing;
                styleChanged = true;
            }

            // The style string is rebuilt only after one of the font, alignment or spacing
            // assignments above, and it is written only when its text differs.
            if (styleChanged)
            {
                var defaultStyle = BuildDefaultStyle(text);
                if (defaultStyle != tcText.DefaultStyle)
                {
                    tcText.DefaultStyle = defaultStyle;
                }
            }

            UpdateCallout(text, tcText, isNew);
        }

        private static void UpdateCallout(FreeTextAnnotation text, FreeText tcText, bool isNew)
        {
            // An empty model intent falls back to the stored one, so an annotation written without
            // an intent keeps its existing intent.
            var intent = string.IsNullOrEmpty(text.Intent) ? tcText.Intent : text.Intent;
            if (isNew || intent != tcText.Intent)
            {
                tcText.Intent = intent;
            }
            // For any other intent, the end style, callout line and insets are left untouched.
            if (intent != CalloutIntent)
            {
                return;
            }

            // A default EndStyle counts as unset and leaves the stored line ending as it is.
            if (text.EndStyle != default)
            {
                var endStyle = Helpers.ConvertLineEndStyleBack(text.EndStyle);
                if (isNew || endStyle != tcText.LineEndingStyle)
                {
                    tcText.LineEndingStyle = endStyle;
                }
            }

            // Model Y values are flipped against the page height for storage. Example: height 792
            // and point (100, 50) give stored numbers 100 and 742.
            var calloutLine = ToCalloutLine(text.CalloutLine, ResolvePageHeight(text, tcText));
            if (calloutLine != null)
            {
                if (isNew || !NumberArraysEqual(calloutLine, tcText.CalloutLine))
                {
                    tcText.CalloutLine = calloutLine;
                }
            }

            // Insets are written only when exactly four values are given; any other count leaves
            // the stored RectDifference alone.
            var rectDifference = ToRectDifference(text.RectDifference);
            if (rectDifference != null)
            {
                if (isNew || !NumberArraysEqual(rectDifference, tcText.RectDifference))
                {
                    tcText.RectDifference = rectDifference;
                }
            }
        }

        private static double[] ToRectDifference(ValueBasedEqualityList<double> insets)
        {
            // Copies the four insets into a new array; null or any other count returns null, which
            // the caller reads as no change.
            if (insets == null || insets.Count != 4)
            {
                return null;
            }
            return new List<double>(insets).ToArray();
        }

        private static double ResolvePageHeight(FreeTextAnnotation text, FreeText tcText)
        {
            // The cast gives access to the base annotation's Page and Bottom.
            var annotation = (TallComponents.PDF.Annotations.Annotation) tcText;
            if (annotation.Page != null)
            {
                return annotation.Page.Height;
            }
            // Without a page, a height is rebuilt from the annotation's Bottom plus the model's
            // Position.Y and height, e.g. Bottom 700, Y 60 and Height 32 give 792; a missing
            // Dimensions counts as height 0.
            return annotation.Bottom + text.Position.Y + (text.Dimensions?.Height ?? 0);
        }

        private static double[] ToCalloutLine(ValueBasedEqualityList<Position> points, double pageHeight)
        {
            // Two or three points are flattened to 4 or 6 numbers as x1, y1, x2, y2, optionally
            // followed by x3, y3; other counts return null and leave the stored line alone.
            if (points == null || (points.Count != 2 && points.Count != 3))
            {
                return null;
            }
            var coordinates = new double[points.Count * 2];
            for (var i = 0; i < points.Count; i++)
            {
                coordinates[i * 2] = points[i].X;
                coordinates[i * 2 + 1] = pageHeight - points[i].Y;
            }
            return coordinates;
        }

        private static ValueBasedEqualityList<Position> ReadCalloutLine(FreeText tcText)
        {
            var coordinates = tcText.CalloutLine;
            // Inverse of ToCalloutLine: 4 or 6 numbers become 2 or 3 points with Y flipped back,
            // so a line written against the same page height reads back with its original
            // coordinates.
            if (coordinates == null || (coordinates.Length != 4 && coordinates.Length != 6))
            {
                return null;
            }
            var page = ((TallComponents.PDF.Annotations.Annotation) tcText).Page;
            // Unlike the write path, no height fallback is used here; an annotation without a page
            // reads as having no callout line.
            if (page == null)
            {
                return null;
            }
            var points = new List<Position>();
            for (var i = 0; i + 1 < coordinates.Length; i += 2)
            {
                points.Add(new Position(coordinates[i], page.Height - coordinates[i + 1]));
            }
            return new ValueBasedEqualityList<Position>(points);
        }

        private static ValueBasedEqualityList<double> ReadRectDifference(FreeText tcText)
        {
            var insets = tcText.RectDifference;
            if (insets == null || insets.Length != 4)
            {
                return null;
            }
            return new ValueBasedEqualityList<double>(new List<double>(insets));
        }

        private static bool NumberArraysEqual(double[] first, double[] second)
        {
            // Null on either side or different lengths count as unequal, so a missing stored array
            // is always overwritten; elements are compared with a tolerance argument of 0.01.
            if (first == null || second == null || first.Length != second.Length)
            {
                return false;
            }
            for (var i = 0; i < first.Length; i++)
            {
                if (!DoublesEqual(first[i], second[i], 0.01))
                {
                    return false;
                }
            }
            return true;
        }

        private static string BuildDefaultStyle(FreeTextAnnotation text)
        {
            var style = new StringBuilder();
            // Example: Helvetica, size 12, alignment 1, CharacterSpacing 0.5 and other spacings 0
            // give font-family:Helvetica;font-size:12pt;text-align:center;letter-spacing:0.5pt;
            // using the family name, not the /DA mnemonic.
            if (!string.IsNullOrEmpty(text.FontName))
            {
                style.Append("font-family:").Append(text.FontName).Append(';');
            }
            if (text.FontSize > 0)
            {
                style.Append("font-size:").Append(FormatCss(text.FontSize)).Append("pt;");
            }

            string alignment;
            // 0 and any value other than 1 or 2 map to left.
            switch (text.TextAlignment)
            {
                case 1:
                    alignment = "center";
                    break;
                case 2:
                    alignment = "right";
                    break;
                default:
                    alignment = "left";
                    break;
            }
            style.Append("text-align:").Append(alignment).Append(';');

            // Zero spacings are omitted rather than written as 0pt.
            if (text.CharacterSpacing != 0)
            {
                style.Append("letter-spacing:").Append(FormatCss(text.CharacterSpacing)).Append("pt;");
            }
            if (text.WordSpacing != 0)
            {
                style.Append("word-spacing:").Append(FormatCss(text.WordSpacing)).Append("pt;");
            }
            if (text.LineSpacing != 0)
            {
                style.Append("line-height:").Append(FormatCss(text.LineSpacing)).Append("pt;");
            }
            return style.ToString();
        }

        private static string FormatCss(double value)
        {
            // Invariant culture keeps a dot as the decimal separator, and at most three decimals
            // are kept, e.g. 12.34567 gives 12.346 and 12 gives 12.
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        protected override FreeText CreateDefaultImplementation()
        {
            return new FreeText();
        }

        protected override FreeTextAnnotation CreateMarkupSpecific(FreeText tcText)
        {
            var wordSpacing = tcText.WordSpace;
            var lineSpacing = tcText.Leading;
            // When the stored word or line spacing is zero, the value is taken from the rich text
            // body style instead; character spacing has no such fallback. Example: a body style of
            // line-height:14pt gives LineSpacing 14.
            if (wordSpacing == 0 || lineSpacing == 0)
            {
                var richText = ((Markup) tcText).Text;
                if (!string.IsNullOrEmpty(richText))
                {
                    var styles = ParseBodyStyles(richText);
                    if (wordSpacing == 0)
                    {
                        wordSpacing = ParseDouble(GetStyleValue(styles, "word-spacing"));
                    }
                    if (lineSpacing == 0)
                    {
                        lineSpacing = ParseDouble(GetStyleValue(styles, "line-height"));
                    }
                }
            }

            // White is passed as the default for a missing interior color and Black for a missing
            // text color, and the stored font mnemonic is turned into its family name.
            return new FreeTextAnnotation
            {
                FontSize = tcText.FontSize,
                FontName = ResolveFontFamily(tcText.FontName),
                InteriorColor = Converters.ConvertColor(tcText.InteriorColor, System.Drawing.Color.White),
                Orientation = Converters.ConvertOrientation(tcText.Orientation),
                TextColor = Converters.ConvertColor(tcText.TextColor, System.Drawing.Color.Black),
                TextAlignment = tcText.TextAlignment,
                CharacterSpacing = tcText.CharacterSpace,
                WordSpacing = wordSpacing,
                LineSpacing = lineSpacing,
                Intent = tcText.Intent,
                CalloutLine = ReadCalloutLine(tcText),
                RectDifference = ReadRectDifference(tcText),
                EndStyle = Helpers.ConvertLineEndStyle(tcText.LineEndingStyle)
            };
        }

        private static System.Collections.Generic.Dictionary<string, string> ParseBodyStyles(string xhtml)
        {
            var result = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            try
            {
                // With no resolver and DtdProcessing.Prohibit, external resources are not fetched,
                // and a document with a DTD throws XmlException, which ends with an empty result.
                var xml = new XmlDocument { XmlResolver = null };
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(new System.IO.StringReader(xhtml), settings))
                {
                    xml.Load(reader);
                    var bodyNodes = xml.GetElementsByTagName("body");
                    if (bodyNodes.Count == 0)
                    {
                        return result;
                    }
                    // Only the first body element's style attribute is read; inline styles on
                    // inner elements are not considered.
                    var styleAttr = bodyNodes[0].Attributes?["style"]?.Value;
                    if (string.IsNullOrEmpty(styleAttr))
                    {
                        return result;
                    }
                    // Example: font-size:12pt; line-height:14pt gives font-size mapped to 12pt and
                    // line-height mapped to 14pt. Pieces without a colon, or with an empty key or
                    // value, are skipped, and a repeated key keeps its last value.
                    foreach (var declaration in styleAttr.Split(';'))
                    {
                        var colon = declaration.IndexOf(':');
                        if (colon < 0) continue;
                        var key = declaration.Substring(0, colon).Trim();
                        var value = declaration.Substring(colon + 1).Trim();
                        if (key.Length > 0 && value.Length > 0)
                        {
                            result[key] = value;
                        }
                    }
                }
            }
            catch (System.Xml.XmlException)
            {
                // Leave the result empty.
            }
            return result;
        }

        private static string GetStyleValue(System.Collections.Generic.Dictionary<string, string> styles, string key)
        {
            return styles.TryGetValue(key, out var value) ? value : null;
        }

        private static double ParseDouble(string value)
        {
            // Reads the leading number and drops any unit, e.g. 14pt gives 14 and 1.5em gives 1.5;
            // text without a leading number, such as normal, or a malformed one such as 1.2.3
            // gives 0.
            if (string.IsNullOrEmpty(value)) return 0;
            var numberMatch = Regex.Match(value, @"^-?[\d.]+");
            return double.TryParse(numberMatch.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result)
                ? result
                : 0;
        }
    }
}
