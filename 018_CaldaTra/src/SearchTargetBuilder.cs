using System;
using System.Collections.Generic;
using TallComponents.PDF.TextExtraction;
using CaldaTra.Messages;

namespace CaldaTra
{
    /// <summary>
    /// Converts a PDFKit <see cref="TextMatch"/> into the protocol's
    /// <see cref="Target"/>, with rects in viewer (top-left) coordinates.
    /// PDFKit quad points are bottom-left, so each glyph's vertical extent
    /// is flipped by the page height.
    /// </summary>
    internal static class SearchTargetBuilder
    {
        /// <summary>
        /// Builds the highlight target for one match, grouping its glyphs into
        /// one rect per visual line. Returns <c>null</c> when no rect remains.
        /// </summary>
        public static Target Build(TextMatch match, double pageHeight)
        {
            var rects = new List<Rects>();
            var line = new List<Glyph>();
            double lineMinY = 0, lineMaxY = 0;

            foreach (var glyph in match.Glyphs)
            {
                // Extents use all four corners so rotated or skewed glyph quads still give the
                // full vertical span.
                double glyphMinY = Math.Min(Math.Min(glyph.BottomLeft.Y, glyph.BottomRight.Y), Math.Min(glyph.TopLeft.Y, glyph.TopRight.Y));
                double glyphMaxY = Math.Max(Math.Max(glyph.BottomLeft.Y, glyph.BottomRight.Y), Math.Max(glyph.TopLeft.Y, glyph.TopRight.Y));

                // A glyph that does not overlap the current line vertically
                // starts a new line.
                if (line.Count > 0 && glyphMinY < lineMaxY && glyphMaxY > lineMinY)
                {
                    lineMinY = Math.Min(lineMinY, glyphMinY);
                    lineMaxY = Math.Max(lineMaxY, glyphMaxY);
                }
                else
                {
                    // The previous line is closed into a rect before the new line starts; the
                    // first glyph only opens a line.
                    if (line.Count > 0)
                        rects.Add(ToAnnotationRect(line, pageHeight));

                    line = new List<Glyph>();
                    lineMinY = glyphMinY;
                    lineMaxY = glyphMaxY;
                }

                line.Add(glyph);
            }

            // The last open line is flushed here because the loop only emits a line when the next
            // one begins.
            if (line.Count > 0)
                rects.Add(ToAnnotationRect(line, pageHeight));

            // An empty glyph list yields null rather than a target with no rects.
            return rects.Count == 0 ? null : new Target { Rects = rects };
        }

        /// <summary>
        /// Converts one line's glyph quads to a single axis-aligned
        /// top-left-origin annotation rect.
        /// </summary>
        private static Rects ToAnnotationRect(List<Glyph> line, double pageHeight)
        {
            // Sentinels are replaced by the first point; every line passed in has at least one
            // glyph.
            double minX = double.MaxValue, maxX = double.MinValue;
            double minY = double.MaxValue, maxY = double.MinValue;

            foreach (var glyph in line)
            {
                foreach (var point in new[] { glyph.TopLeft, glyph.TopRight, glyph.BottomLeft, glyph.BottomRight })
                {
                    minX = Math.Min(minX, point.X);
                    maxX = Math.Max(maxX, point.X);
                    minY = Math.Min(minY, point.Y);
                    maxY = Math.Max(maxY, point.Y);
                }
            }

            // Flipped to top-left origin, e.g. page height 800 and glyph top 700 give Y = 100.
            return new Rects
            {
                X = minX,
                Y = pageHeight - maxY,
                Width = maxX - minX,
                Height = maxY - minY,
            };
        }
    }
}
