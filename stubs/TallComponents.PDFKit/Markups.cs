// Stand-in for TallComponents PDFKit.NET: markup annotations, kept as plain objects on their page;
// without a custom appearance their normal appearance is drawn from their properties.
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace TallComponents.PDF.Annotations.Markups
{
    /// <summary>
    /// CreateShapes returns a collection given to SetCustomAppearance, whose UserState argument is
    /// not kept, and otherwise draws one from the markup's properties on top of the base shapes; a
    /// Stamp's SetIcon collection comes ahead of both. The drawing picks one case by runtime type:
    /// a box inset by half the border width for squares, free text and the default case, an ellipse
    /// in that box for circles, a line for lines, freehand paths for polygons, polylines and ink,
    /// and one rectangle or line per full group of eight quad-point numbers for text markups.
    /// Points are shifted into the rectangle's space by subtracting Left and Bottom.
    /// </summary>
    public enum LineEndStyle { None, Square, Circle, Diamond, OpenArrow, ClosedArrow, Butt, ReverseOpenArrow, ReverseClosedArrow, Slash, Unknown }
    public enum BorderEffect { None, Cloudy }
    public enum StateModel { None, Marked, Review, Migration }
    public enum ReviewState { None, Accepted, Rejected, Cancelled, Completed }
    public enum MigrationState { None, NotConfirmed, Confirmed }
    public enum StampAppearance { Unknown, Approved, Experimental, NotApproved, AsIs, Expired, NotForPublicRelease, Confidential, Final, Sold, Departmental, ForComment, TopSecret, Draft, ForPublicRelease, Completed, Void }
    public enum TextMarkupAppearance { Highlight, Underline, StrikeOut, Squiggly,
    Unknown,
 }

    public class Vertex
    {
        public Vertex() { }
        public Vertex(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public abstract class Markup : Annotation
    {
        private ShapeCollection _customAppearance;
        public string Author { get; set; }
        public string Contents { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ModificationDate { get; set; }
        public double Opacity { get; set; } = 1;
        public Popup Popup { get; set; }
        public Markup InReplyTo { get; set; }
        public List<Markup> Replies { get; } = new List<Markup>();
        public DeviceColor Color { get; set; }
        public StateModel StateModel { get; set; }
        public bool Marked { get; set; }
        public ReviewState ReviewState { get; set; }
        public MigrationState MigrationState { get; set; }

        public void SetCustomAppearance(UserState state, ShapeCollection appearance) => _customAppearance = appearance;

        public override ShapeCollection CreateShapes() => _customAppearance ?? DrawnAppearance();

        /// <summary>
        /// The normal appearance drawn from the markup's own properties, in the space of its
        /// rectangle: its shape in the border color and width, filled in the interior color.
        /// </summary>
        private ShapeCollection DrawnAppearance()
        {
            var shapes = base.CreateShapes();
            var pen = new Pen(BorderColor ?? Color ?? RgbColor.Black, BorderWidth) { Opacity = Opacity * 255 };
            Brush Fill(DeviceColor color) => color == null ? null : new SolidBrush(color) { Opacity = Opacity * 255 };
            FreeHandShape Strokes(IEnumerable<Vertex[]> strokes, bool closed, Brush brush)
            {
                var shape = new FreeHandShape { Pen = pen, Brush = brush };
                foreach (var stroke in (strokes ?? Array.Empty<Vertex[]>()).Where(s => s?.Length > 0))
                {
                    var path = new FreeHandPath { Closed = closed };
                    path.Segments.Add(new FreeHandStartSegment(stroke[0].X - Left, stroke[0].Y - Bottom));
                    path.Segments.AddRange(stroke.Skip(1).Select(v => new FreeHandLineSegment(v.X - Left, v.Y - Bottom)));
                    shape.Paths.Add(path);
                }
                return shape;
            }
            var box = new RectangleShape { X = BorderWidth / 2, Y = BorderWidth / 2, Width = Width - BorderWidth, Height = Height - BorderWidth, Pen = BorderWidth > 0 ? pen : null };
            switch (this)
            {
                case Square square:
                    box.Brush = Fill(square.InteriorColor);
                    shapes.Add(box);
                    break;
                case Circle circle:
                    shapes.Add(new EllipseShape { CenterX = Width / 2, CenterY = Height / 2, RadiusX = box.Width / 2, RadiusY = box.Height / 2, Pen = box.Pen, Brush = Fill(circle.InteriorColor) });
                    break;
                case Line line:
                    shapes.Add(new LineShape { StartX = line.StartX - Left, StartY = line.StartY - Bottom, EndX = line.EndX - Left, EndY = line.EndY - Bottom, Pen = pen });
                    break;
                case OpenShapeMarkup open:
                    shapes.Add(Strokes(new[] { open.Vertices }, open is Polygon, open is Polygon ? Fill(open.InteriorColor) : null));
                    break;
                case Ink ink:
                    shapes.Add(Strokes(ink.InkList, false, null));
                    break;
                case TextMarkup text:
                    var quads = text.QuadPoints ?? Array.Empty<double>();
                    for (int i = 0; i + 8 <= quads.Length; i += 8)
                    {
                        var xs = new[] { quads[i], quads[i + 2], quads[i + 4], quads[i + 6] };
                        var ys = new[] { quads[i + 1], quads[i + 3], quads[i + 5], quads[i + 7] };
                        double left = xs.Min() - Left, right = xs.Max() - Left, bottom = ys.Min() - Bottom, top = ys.Max() - Bottom;
                        var at = text.Appearance == TextMarkupAppearance.StrikeOut ? (bottom + top) / 2 : bottom + 1;
                        shapes.Add(text.Appearance == TextMarkupAppearance.Highlight || text.Appearance == TextMarkupAppearance.Unknown
                            ? new RectangleShape { X = left, Y = bottom, Width = right - left, Height = top - bottom, Brush = Fill(Color ?? BorderColor ?? new RgbColor(255, 255, 0)) }
                            : new LineShape { StartX = left, StartY = at, EndX = right, EndY = at, Pen = pen });
                    }
                    break;
                case FreeText free:
                    box.Brush = Fill(free.InteriorColor);
                    shapes.Add(box);
                    shapes.Add(new TextShape { Text = Contents, FontSize = free.FontSize, X = 2 + BorderWidth, Y = Height - 2 - BorderWidth - free.FontSize * 1.15, Brush = new SolidBrush(free.TextColor ?? RgbColor.Black) });
                    break;
                default:
                    // Notes, stamps, attachments: a box in the markup's color with the icon's name.
                    box.Pen = pen;
                    shapes.Add(box);
                    var name = (this as Stamp)?.IconName ?? (this as Stamp)?.Appearance.ToString() ?? (this as Note)?.IconName ?? (this as FileAttachment)?.IconName;
                    shapes.Add(new TextShape { Text = name, FontSize = Math.Min(12, Height / 2), X = 2, Y = Height / 4, Brush = new SolidBrush(BorderColor ?? Color ?? RgbColor.Black) });
                    break;
            }
            return shapes;
        }
    }

    public class Popup : Annotation
    {
        public bool Open { get; set; }
        public Markup Markup { get; set; }
    }

    public abstract class GeometricMarkup : Markup
    {
        public DeviceColor InteriorColor { get; set; }
        public BorderEffect BorderEffect { get; set; }
        public int BorderEffectIntensity { get; set; }
    }

    public class Square : GeometricMarkup { }
    public class Circle : GeometricMarkup { }

    public class Line : Markup
    {
        public Line() { }
        public Line(double startX, double startY, double endX, double endY) { StartX = startX; StartY = startY; EndX = endX; EndY = endY; }
        public double LineWidth { get; set; } = 1;
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }
        public LineEndStyle StartStyle { get; set; }
        public LineEndStyle EndStyle { get; set; }
        public DeviceColor InteriorColor { get; set; }
        public double LeaderLine { get; set; }
        public double LeaderLineExtension { get; set; }
        public bool HasCaption { get; set; }
    }

    public abstract class OpenShapeMarkup : Markup
    {
        public Vertex[] Vertices { get; set; }
        public DeviceColor InteriorColor { get; set; }
    }

    public class Polygon : OpenShapeMarkup
    {
        public BorderEffect BorderEffect { get; set; }
        public int BorderEffectIntensity { get; set; }
    }

    public class Polyline : OpenShapeMarkup
    {
        public LineEndStyle StartStyle { get; set; }
        public LineEndStyle EndStyle { get; set; }
    }

    public class Ink : Markup
    {
        public Vertex[][] InkList { get; set; }
    }

    public class FreeText : Markup
    {
        public double CharacterSpace { get; set; }
        public double WordSpace { get; set; }
        public string FontName { get; set; } = "Helvetica";
        public double FontSize { get; set; } = 12;
        public DeviceColor InteriorColor { get; set; }
        public DeviceColor TextColor { get; set; }
        public double Leading { get; set; }
        public Orientation Orientation { get; set; }
        public int TextAlignment { get; set; }
        public string DefaultStyle { get; set; }
        public string Intent { get; set; }
        public LineEndStyle LineEndingStyle { get; set; }
        public double[] CalloutLine { get; set; }
        public double[] RectDifference { get; set; }
        public BorderEffect BorderEffect { get; set; }
        public int BorderEffectIntensity { get; set; }
    }

    public class Note : Markup
    {
        public string IconName { get; set; } = "Note";
        public bool Open { get; set; }
    }

    public class Stamp : Markup
    {
        private ShapeCollection _icon;
        public Stamp() { }
        public Stamp(string name) { Name = name; }
        public void SetIcon(ShapeCollection icon) => _icon = icon;
        public override ShapeCollection CreateShapes() => _icon ?? base.CreateShapes();
        public StampAppearance Appearance { get; set; }
        public string IconName { get; set; }
    }

    public class TextMarkup : Markup
    {
        public TextMarkupAppearance Appearance { get; set; }
        public double[] QuadPoints { get; set; }
    }

    public class FileAttachment : Markup
    {
        public string IconName { get; set; } = "PushPin";
        public EmbeddedFile EmbeddedFile { get; set; }
    }

    public class UnknownMarkup : Markup
    {
        public string Subtype { get; set; }
    }
}
