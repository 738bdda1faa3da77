// Stand-in for TallComponents PDFKit.NET: draws the shape layers of a page (underlay, overlay and
// the flattened appearances put there) into the written page's content with PDFsharp. Text is set
// in DejaVu Sans (Debian's fonts-dejavu-core) whatever font a shape names.
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace TallComponents.PDF
{
    internal static class ShapeDrawer
    {
        static ShapeDrawer() => GlobalFontSettings.FallbackFontResolver ??= new MachineFonts();

        /// <summary>
        /// Draws the page's underlay beneath the written page's content and its overlays above it;
        /// a page shape is the written page itself and is not drawn again.
        /// </summary>
        public static void Draw(PdfPage target, Page page)
        {
            Draw(target, page.Underlay, XGraphicsPdfPageOptions.Prepend);
            Draw(target, page.Overlay.Concat(page.VisualOverlay), XGraphicsPdfPageOptions.Append);
        }

        private static void Draw(PdfPage target, IEnumerable<Shape> shapes, XGraphicsPdfPageOptions options)
        {
            var drawn = shapes.Where(s => s is not PageShape).ToList();
            if (drawn.Count == 0)
                return;
            using var gfx = XGraphics.FromPdfPage(target, options);
            // PDF space: the origin at the lower left, y upwards.
            gfx.TranslateTransform(0, target.Height.Point);
            gfx.ScaleTransform(1, -1);
            foreach (var shape in drawn)
                Draw(gfx, shape);
        }

        private static void Draw(XGraphics gfx, Shape shape)
        {
            var state = gfx.Save();
            if (shape.Transform?.Matrix is { } m)
                gfx.MultiplyTransform(new XMatrix(m.M11, m.M12, m.M21, m.M22, m.M31, m.M32));
            switch (shape)
            {
                case ShapeCollection collection:
                    if (collection.Clip && collection.Width > 0 && collection.Height > 0)
                        gfx.IntersectClip(new XRect(0, 0, collection.Width, collection.Height));
                    if (collection.VirtualWidth > 0 && collection.VirtualHeight > 0)
                        gfx.ScaleTransform(collection.Width / collection.VirtualWidth, collection.Height / collection.VirtualHeight);
                    foreach (var child in collection)
                        Draw(gfx, child);
                    break;
                case TextShape text when !string.IsNullOrEmpty(text.Text):
                    Text(gfx, text.Text, text.Font, text.FontSize, text.Bold, text.Italic, text.Brush?.Color ?? text.Pen?.Color,
                        text.X, text.Y + text.MeasuredHeight - text.FontSize * text.Font.BaselineOffset);
                    break;
                // All fragments are joined and set in the first fragment's font, at the largest
                // fragment size, in black and upright. Lines break only at '\n', with no wrapping
                // to the block's width, whereas PDFKit lays out each fragment in its own font and
                // wraps it.
                case MultilineTextShape block:
                    var size = block.Fragments.Select(f => f.FontSize).DefaultIfEmpty(block.MaxFontSize).Max();
                    Text(gfx, string.Concat(block.Fragments.Select(f => f.Text)), block.Fragments.FirstOrDefault()?.Font ?? Fonts.Font.Helvetica,
                        size, false, false, null, block.X, block.Y + block.Height - size);
                    break;
                case RectangleShape rect:
                    Path(gfx, rect.Pen, rect.Brush, p => p.AddRectangle(rect.X, rect.Y, rect.Width, rect.Height));
                    break;
                case EllipseShape ellipse:
                    Path(gfx, ellipse.Pen, ellipse.Brush, p => p.AddEllipse(ellipse.CenterX - ellipse.RadiusX, ellipse.CenterY - ellipse.RadiusY, 2 * ellipse.RadiusX, 2 * ellipse.RadiusY));
                    break;
                case LineShape line:
                    Path(gfx, line.Pen, null, p => p.AddLine(line.StartX, line.StartY, line.EndX, line.EndY));
                    break;
                case BezierShape bezier:
                    Path(gfx, bezier.Pen, bezier.Brush, p => p.AddBezier(bezier.X0, bezier.Y0, bezier.X1, bezier.Y1, bezier.X2, bezier.Y2, bezier.X3, bezier.Y3));
                    break;
                case FreeHandShape freeHand:
                    Path(gfx, freeHand.Pen, freeHand.Brush, p => FreeHand(p, freeHand));
                    break;
                case ImageShape image when image.Data != null:
                    using (var picture = XImage.FromStream(new MemoryStream(image.Data)))
                    {
                        gfx.TranslateTransform(image.X, image.Y + image.Height);
                        gfx.ScaleTransform(1, -1);
                        gfx.DrawImage(picture, 0, 0, image.Width, image.Height);
                    }
                    break;
            }
            gfx.Restore(state);
        }

        /// <summary>
        /// One line of text a line: the first baseline at y, each next one a line lower.
        /// </summary>
        private static void Text(XGraphics gfx, string text, Fonts.Font font, double size, bool bold, bool italic, Color color, double x, double y)
        {
            var xfont = new XFont(font?.FamilyName ?? "Helvetica", size > 0 ? size : 12, (bold || font?.Bold == true ? XFontStyleEx.Bold : 0) | (italic || font?.Italic == true ? XFontStyleEx.Italic : 0));
            foreach (var line in text.Split('\n'))
            {
                var state = gfx.Save();
                gfx.TranslateTransform(x, y);
                gfx.ScaleTransform(1, -1);
                gfx.DrawString(line.TrimEnd('\r'), xfont, new XSolidBrush(ToXColor(color, 255)), 0, 0, XStringFormats.BaseLineLeft);
                gfx.Restore(state);
                y -= xfont.Size * (font?.Height ?? 1.15);
            }
        }

        private static void Path(XGraphics gfx, Pen pen, Brush brush, Action<XGraphicsPath> build)
        {
            if (pen == null && brush == null)
                return;
            var path = new XGraphicsPath();
            build(path);
            var xpen = pen == null ? null : new XPen(ToXColor(pen.Color, pen.Opacity), pen.Width);
            if (pen?.DashPattern is { Length: > 0 } dashes)
                xpen.DashPattern = dashes;
            var xbrush = brush == null ? null : new XSolidBrush(ToXColor(brush.Color, brush.Opacity));
            gfx.DrawPath(xpen, xbrush, path);
        }

        private static void FreeHand(XGraphicsPath path, FreeHandShape shape)
        {
            foreach (var figure in shape.Paths)
            {
                path.StartFigure();
                double x = 0, y = 0;
                foreach (var segment in figure.Segments)
                {
                    switch (segment)
                    {
                        case FreeHandStartSegment start: (x, y) = (start.X, start.Y); break;
                        case FreeHandLineSegment line: path.AddLine(x, y, line.X1, line.Y1); (x, y) = (line.X1, line.Y1); break;
                        case FreeHandBezierSegment bezier: path.AddBezier(x, y, bezier.X1, bezier.Y1, bezier.X2, bezier.Y2, bezier.X3, bezier.Y3); (x, y) = (bezier.X3, bezier.Y3); break;
                        case FreeHandRectangleSegment rect: path.AddRectangle(rect.X, rect.Y, rect.Width, rect.Height); break;
                    }
                }
                if (figure.Closed)
                    path.CloseFigure();
            }
            path.FillMode = shape.FillRule == FillRule.EvenOdd ? XFillMode.Alternate : XFillMode.Winding;
        }

        /// <summary>
        /// A color with its alpha and the opacity (0 to 255) of the pen or brush; no color is black.
        /// </summary>
        private static XColor ToXColor(Color color, double opacity)
        {
            var rgba = color?.Convert() ?? new RgbaColor { A = 255 };
            return XColor.FromArgb((int)Math.Clamp(rgba.A * opacity / 255, 0, 255), (int)rgba.R, (int)rgba.G, (int)rgba.B);
        }

        /// <summary>
        /// Every family in DejaVu Sans, bold in its bold cut.
        /// </summary>
        private sealed class MachineFonts : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) => new(bold ? "DejaVuSans-Bold" : "DejaVuSans");

            public byte[] GetFont(string faceName) => File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + faceName + ".ttf");
        }
    }
}
