// Stand-in for TallComponents PDFKit.NET: markup annotations, kept as plain objects on their page.
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace TallComponents.PDF.Annotations.Markups
{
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

        public override ShapeCollection CreateShapes() => _customAppearance ?? base.CreateShapes();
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
