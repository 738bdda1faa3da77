// Stand-in for TallComponents PDFKit.NET: a page with its size, annotations and shape layers. The size
// comes from PDFsharp; shapes are kept as given and not rendered.
using PdfSharp.Pdf;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Annotations.CustomAnnotations;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.TextExtraction;

namespace TallComponents.PDF
{
    public class Page
    {
        internal PdfPage PdfPage;
        public Document Document { get; internal set; }
        public double Width { get; }
        public double Height { get; }
        public int Index { get; internal set; }
        public string Label => (Index + 1).ToString();
        public Orientation Orientation { get; set; }
        public WidgetCollection Widgets { get; }
        public MarkupCollection Markups { get; }
        public AnnotationCollection<Link> Links { get; }
        public AnnotationCollection<CustomAnnotation> CustomAnnotations { get; }
        public ShapeCollection Overlay { get; } = new ShapeCollection();
        public ShapeCollection VisualOverlay { get; } = new ShapeCollection();
        public ShapeCollection Underlay { get; } = new ShapeCollection();

        public Page(double width, double height)
        {
            Widgets = new WidgetCollection(this);
            Markups = new MarkupCollection(this);
            Links = new AnnotationCollection<Link>(this);
            CustomAnnotations = new AnnotationCollection<CustomAnnotation>(this);
            Width = width;
            Height = height;
        }

        internal Page(Document document, PdfPage page) : this(page.MediaBox.Width, page.MediaBox.Height)
        {
            Document = document;
            PdfPage = page;
            Orientation = (Orientation)(((page.Rotate % 360) + 360) % 360);
        }

        internal bool OwnsAnnotation(PdfDictionary annotation)
        {
            if (PdfPage == null) return false;
            var pageRef = annotation.Elements["/P"] as PdfSharp.Pdf.Advanced.PdfReference;
            if (pageRef != null) return ReferenceEquals(pageRef.Value, PdfPage);
            var annots = PdfPage.Elements.GetArray("/Annots");
            return annots != null && annots.Elements.Any(a => ReferenceEquals(Document.Resolve(a), annotation));
        }

        public ShapeCollection CreateShapes()
        {
            var shapes = new ShapeCollection(Width, Height);
            foreach (var shape in Overlay) shapes.Add(shape);
            foreach (var shape in VisualOverlay) shapes.Add(shape);
            return shapes;
        }

        public IEnumerable<TextMatch> Find(TextFindCriteria criteria) => TextSearch.Find(this, criteria);
    }

    /// <summary>
    /// The annotations of one page; an annotation added here belongs to the page.
    /// </summary>
    public class AnnotationCollection<T> : System.Collections.ObjectModel.Collection<T> where T : Annotation
    {
        private readonly Page _page;
        internal AnnotationCollection(Page page) { _page = page; }
        protected override void InsertItem(int index, T item)
        {
            if (item != null) item.Page = _page;
            base.InsertItem(index, item);
        }
    }

    public class WidgetCollection : AnnotationCollection<Widget>
    {
        internal WidgetCollection(Page page) : base(page) { }
    }

    public class MarkupCollection : AnnotationCollection<Markup>
    {
        internal MarkupCollection(Page page) : base(page) { }
    }
}
