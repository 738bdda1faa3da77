// Stand-in for TallComponents PDFKit.NET: the shape tree of page and appearance content. Shapes are
// held as given; the layers of a page are drawn into the written PDF (Drawing.cs), not rendered.
using TallComponents.PDF.Colors;
using TallComponents.PDF.Fonts;
using TallComponents.PDF.Transforms;

namespace TallComponents.PDF.Shapes
{
    public enum FillRule { NonZeroWinding, EvenOdd }
    public enum BlendMode { Normal, Multiply }

    public class Spacing
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public class Pen
    {
        public Pen() { }
        public Pen(Color color, double width = 1) { Color = color; Width = width; }
        public Color Color { get; set; }
        public double Width { get; set; } = 1;
        public double Opacity { get; set; } = 255;
        public double[] DashPattern { get; set; }
    }

    public class Brush
    {
        public Brush() { }
        public Brush(Color color) { Color = color; }
        public Color Color { get; set; }
        public double Opacity { get; set; } = 255;
    }

    public class SolidBrush : Brush
    {
        public SolidBrush() { }
        public SolidBrush(Color color) : base(color) { }
    }

    public abstract class Shape
    {
        public ShapeCollection Parent { get; internal set; }
        public Transform Transform { get; set; }
        public string ID { get; set; }
        public BlendMode BlendMode { get; set; }
        public double Opacity { get; set; } = 255;
        public virtual Shape Clone() => (Shape)MemberwiseClone();
    }

    public abstract class ContentShape : Shape { }

    public class ShapeCollection : ContentShape, IEnumerable<Shape>
    {
        private readonly List<Shape> _shapes = new();
        public ShapeCollection() { }
        public ShapeCollection(double width, double height) { Width = width; Height = height; }
        public ShapeCollection(double x, double y, double width, double height) : this(width, height) { Transform = new TranslateTransform(x, y); }
        public double Width { get; set; }
        public double Height { get; set; }
        public double VirtualWidth { get; set; }
        public double VirtualHeight { get; set; }
        public bool Clip { get; set; }
        public double ClippingStartX { get; set; }
        public double ClippingStartY { get; set; }
        public int Count => _shapes.Count;
        public Shape this[int index] => _shapes[index];
        public void Add(Shape shape) { if (shape == null) return; shape.Parent = this; _shapes.Add(shape); }
        public void Insert(int index, Shape shape) { shape.Parent = this; _shapes.Insert(index, shape); }
        public bool Remove(Shape shape) => _shapes.Remove(shape);
        public void Clear() => _shapes.Clear();
        public override Shape Clone()
        {
            var copy = new ShapeCollection(Width, Height) { Transform = Transform, Clip = Clip, VirtualWidth = VirtualWidth, VirtualHeight = VirtualHeight, ClippingStartX = ClippingStartX, ClippingStartY = ClippingStartY, ID = ID };
            foreach (var s in _shapes) copy.Add(s.Clone());
            return copy;
        }
        public IEnumerator<Shape> GetEnumerator() => _shapes.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LayerShape : ShapeCollection { }

    public class PageShape : ContentShape
    {
        public PageShape(Page page) { Page = page; }
        public PageShape(Page page, double x, double y, double width, double height, bool keepAspectRatio) : this(page)
        {
            X = x; Y = y; Width = width; Height = height; KeepAspectRatio = keepAspectRatio;
        }
        public Page Page { get; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public bool KeepAspectRatio { get; set; }
    }

    public class TextShape : ContentShape
    {
        public string Text { get; set; }
        public Font Font { get; set; } = Font.Helvetica;
        public double FontSize { get; set; } = 12;
        public double X { get; set; }
        public double Y { get; set; }
        public Pen Pen { get; set; }
        public Brush Brush { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public double WordSpacing { get; set; }
        public Spacing Margin { get; set; } = new Spacing();
        public double CharacterSpacing { get; set; }
        /// <summary>
        /// In this stub the width is only an estimate of half the font size per character, with the
        /// font itself ignored: 10 characters at size 12 give 10 × 12 × 0.5 = 60. PDFKit measures
        /// the width from the glyph widths of the font.
        /// </summary>
        public double MeasuredWidth => (Text?.Length ?? 0) * FontSize * 0.5;
        public double MeasuredHeight => FontSize * Font.Height;
    }

    public class Fragment
    {
        public Fragment(string text, Font font, double fontSize) { Text = text; Font = font; FontSize = fontSize; }
        public string Text { get; set; }
        public Font Font { get; set; }
        public double FontSize { get; set; }
        public bool PreserveWhiteSpace { get; set; }
    }

    public class MultilineTextShape : ContentShape
    {
        public MultilineTextShape() { }
        public MultilineTextShape(double x, double y, double width) { X = x; Y = y; Width = width; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public double MaxFontSize { get; set; } = 12;
        public List<Fragment> Fragments { get; } = new();

        /// <summary>
        /// Height of the text laid out in lines of the block's width, at the largest font size
        /// that fits the block and the cap (an autosize of 0 means fit).
        /// </summary>
        public double MeasuredHeight
        {
            // This stub estimates the layout without any font. Each character is taken as half the
            // size wide, and each line as 1.15 times the size high. The size starts at MaxFontSize
            // and steps down by 0.5 until the lines fit Height. PDFKit instead lays out the
            // fragments with their own fonts. For example, 100 characters, Width 200, Height 50,
            // MaxFontSize 12: size 12 gives 33 per line, 4 lines and 55.2, which is too high. Size
            // 11.5 gives 34 per line and 3 lines, so the result is 3 × 11.5 × 1.15 = 39.675.
            get
            {
                var text = string.Concat(Fragments.Select(f => f.Text));
                if (text.Length == 0) return 0;
                double size = MaxFontSize;
                for (; size > 1; size -= 0.5)
                {
                    var perLine = Math.Max(1, (int)(Width / (size * 0.5)));
                    var lines = (int)Math.Ceiling(text.Length / (double)perLine);
                    if (Height <= 0 || lines * size * 1.15 <= Height) break;
                }
                var lineChars = Math.Max(1, (int)(Width / (size * 0.5)));
                return Math.Ceiling(text.Length / (double)lineChars) * size * 1.15;
            }
        }
    }

    public class ImageShape : ContentShape
    {
        public ImageShape() { }
        public ImageShape(Stream stream) { var ms = new MemoryStream(); stream.CopyTo(ms); Data = ms.ToArray(); }
        public byte[] Data { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public abstract class PathShape : ContentShape
    {
        public Pen Pen { get; set; }
        public Brush Brush { get; set; }
    }

    public class RectangleShape : PathShape
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class LineShape : PathShape
    {
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }
    }

    public class BezierShape : PathShape
    {
        public double X0 { get; set; }
        public double Y0 { get; set; }
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
        public double X3 { get; set; }
        public double Y3 { get; set; }
    }

    public class ArcShape : PathShape
    {
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
        public double Sweep { get; set; }
    }

    public class EllipseShape : PathShape
    {
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
    }

    public abstract class FreeHandSegment { }
    public class FreeHandStartSegment : FreeHandSegment
    {
        public FreeHandStartSegment() { }
        public FreeHandStartSegment(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }
    public class FreeHandLineSegment : FreeHandSegment
    {
        public FreeHandLineSegment() { }
        public FreeHandLineSegment(double x1, double y1) { X1 = x1; Y1 = y1; }
        public double X1 { get; set; }
        public double Y1 { get; set; }
    }
    public class FreeHandRectangleSegment : FreeHandSegment
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
    public class FreeHandBezierSegment : FreeHandSegment
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
        public double X3 { get; set; }
        public double Y3 { get; set; }
    }

    public class FreeHandPath
    {
        public List<FreeHandSegment> Segments { get; } = new();
        public bool Closed { get; set; }
    }

    public class FreeHandPathCollection : List<FreeHandPath> { }

    public class FreeHandShape : PathShape
    {
        public FreeHandPathCollection Paths { get; } = new FreeHandPathCollection();
        public FillRule FillRule { get; set; }
    }
}

namespace TallComponents.PDF.Shapes.Annotations
{
    public class AnnotationShape : TallComponents.PDF.Shapes.ContentShape
    {
        public AnnotationShape() { }
        public AnnotationShape(TallComponents.PDF.Annotations.Annotation annotation) { Annotation = annotation; }
        public TallComponents.PDF.Annotations.Annotation Annotation { get; set; }
    }
}

namespace TallComponents.PDF.Shapes.Barcodes
{
    public enum TextLocation { None, Above, AboveEmbedded, Below, BelowEmbedded }
}
