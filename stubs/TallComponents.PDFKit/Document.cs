// Stand-in for TallComponents PDFKit.NET: the document model. Loading, the AcroForm fields and their
// values, the pages and their sizes, embedded files and writing go to PDFsharp; XFA layout, scripts
// and rendering are not rebuilt.
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.AcroForms;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Forms.Data;
using TallComponents.PDF.JavaScript.Scripting;
using TallComponents.PDF.DynamicXfa;

namespace TallComponents.PDF
{
    public enum DocumentType { Pdf, Xfa, StaticXfa,
    Unknown,
    XFADocument,
 }
    public enum DocumentWriteMode { Full, Append, AppendOrFull }
    public enum HorizontalAlignment { Left, Center, Right }
    public enum BorderStyle { Solid, Dashed, Beveled, Inset, Underline, Outset, CircleBeveled, CircleDashed, CircleInset, CircleSolid, DashedCircle, InsetCircle, OutsetCircle, SolidCircle }
    public enum XfaDocumentMode { Dynamic, FlattenedStaticXfa }
    public enum Orientation { Rotation0 = 0, Rotation90 = 90, Rotation180 = 180, Rotation270 = 270 }

    public class OpenOptions
    {
        public JavaScriptFactory JavaScriptFactory { get; set; }
        public XfaOptions Xfa { get; } = new XfaOptions();
        public string Password { get; set; }
    }

    public class XfaOptions
    {
        public XfaOpenOptions XfaOpenOptions { get; set; }
    }

    public class XfaWriteSettings
    {
        public TallComponents.PDF.DynamicXfa.XfaWriteOptions XfaWriteOptions { get; set; }
    }

    public class WriteOptions
    {
        public XfaWriteSettings Xfa { get; } = new XfaWriteSettings();
        public DocumentWriteMode WriteMode { get; set; } = DocumentWriteMode.Full;
        public bool KeepOpen { get; set; }
        public XfaDocumentMode XfaDocumentMode { get; set; }
    }

    public class Document
    {
        internal PdfDocument Pdf;
        public PageCollection Pages { get; }
        public FieldCollection Fields { get; } = new FieldCollection();
        public EmbeddedFileCollection EmbeddedFiles { get; } = new EmbeddedFileCollection();
        public XfaInfo XfaInfo { get; internal set; }
        public List<TallComponents.PDF.Fonts.Font> Fonts { get; } = new();
        public DocumentType DocumentType { get; internal set; } = DocumentType.Pdf;
        public JavaScriptFactory JavaScriptFactory { get; }

        public Document()
        {
            Pages = new PageCollection(this);
        }

        public Document(Stream stream) : this(stream, new OpenOptions()) { }

        /// <summary>
        /// Only the JavaScript factory is taken from the options. The password and the XFA open
        /// options are ignored, unlike PDFKit, which uses the password to open an encrypted
        /// document.
        /// </summary>
        public Document(Stream stream, OpenOptions options) : this()
        {
            JavaScriptFactory = options?.JavaScriptFactory;
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            _source = buffer.ToArray();
            Pdf = Open(_source);
            for (int i = 0; i < Pdf.PageCount; i++)
                Pages.AddLoaded(new Page(this, Pdf.Pages[i]));
            if (Pdf.Internals.Catalog.Elements.GetDictionary("/AcroForm") is PdfDictionary acro && acro.Elements["/XFA"] != null)
            {
                DocumentType = DocumentType.StaticXfa;
                XfaInfo = new XfaInfo { Document = this };
            }
            foreach (var (fullName, dict, widgetDicts) in WalkFields(Pdf))
            {
                var field = Field.FromDictionary(dict, fullName, Inherited(dict, "/FT"));
                if (field is SignatureField signatureField)
                    signatureField.SourceBytes = _source;
                foreach (var wd in widgetDicts)
                {
                    var page = Pages.FirstOrDefault(p => p.OwnsAnnotation(wd)) ?? (Pages.Count > 0 ? Pages[0] : null);
                    var widget = Annotations.Widgets.Widget.FromDictionary(field, wd, page);
                    field.Widgets.Add(widget);
                    page?.Widgets.Add(widget);
                }
                Fields.Add(field);
            }
            EmbeddedFiles.Load(Pdf);
            MarkupStore.Read(this, Pdf);
            Fields.Changed += (_, _) => _changed = true;
            EmbeddedFiles.Modified += () => _changed = true;
        }

        private bool _changed;

        /// <summary>
        /// The loaded bytes: PDFsharp saves a document only once, so every write saves a fresh copy of
        /// them with the live field state put in.
        /// </summary>
        private readonly byte[] _source;

        /// <summary>
        /// A font of the form's default resources (/DR) by resource name, such as "/Helv"; each is
        /// read once and listed in <see cref="Fonts"/>.
        /// </summary>
        internal Fonts.Font FormFont(string resourceName)
        {
            if (_formFonts.TryGetValue(resourceName, out var known))
                return known;
            var dict = Resolve(Pdf?.Internals.Catalog.Elements.GetDictionary("/AcroForm")?.Elements.GetDictionary("/DR")?.Elements.GetDictionary("/Font")?.Elements[resourceName]) as PdfDictionary;
            var font = dict == null ? null : TallComponents.PDF.Fonts.Font.FromDictionary(dict);
            _formFonts[resourceName] = font;
            if (font != null)
                Fonts.Add(font);
            return font;
        }

        private readonly Dictionary<string, Fonts.Font> _formFonts = new();

        private static PdfDocument Open(byte[] bytes) => PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify);

        internal static PdfItem Resolve(PdfItem item) => item is PdfSharp.Pdf.Advanced.PdfReference r ? r.Value : item;

        /// <summary>
        /// The terminal fields of the AcroForm with their full names and widget annotations, in
        /// document order.
        /// </summary>
        private static List<(string FullName, PdfDictionary Field, List<PdfDictionary> Widgets)> WalkFields(PdfDocument pdf)
        {
            var result = new List<(string, PdfDictionary, List<PdfDictionary>)>();
            var fields = pdf.Internals.Catalog.Elements.GetDictionary("/AcroForm")?.Elements.GetArray("/Fields");
            if (fields != null)
                foreach (var item in fields.Elements)
                    if (Resolve(item) is PdfDictionary d)
                        Walk(d, null, result);
            return result;
        }

        private static void Walk(PdfDictionary dict, string parentName, List<(string, PdfDictionary, List<PdfDictionary>)> result)
        {
            string partial = dict.Elements.GetString("/T");
            string fullName = string.IsNullOrEmpty(parentName) ? partial : string.IsNullOrEmpty(partial) ? parentName : parentName + "." + partial;
            var kids = dict.Elements.GetArray("/Kids");
            var kidFields = kids?.Elements.Select(Resolve).OfType<PdfDictionary>().Where(k => k.Elements.ContainsKey("/T")).ToList();
            if (kidFields != null && kidFields.Count > 0)
            {
                foreach (var k in kidFields) Walk(k, fullName, result);
                return;
            }
            var widgets = kids == null ? new List<PdfDictionary> { dict } : kids.Elements.Select(Resolve).OfType<PdfDictionary>().ToList();
            result.Add((fullName, dict, widgets));
        }

        private static string Inherited(PdfDictionary dict, string key)
        {
            for (var d = dict; d != null; d = Resolve(d.Elements["/Parent"]) as PdfDictionary)
                if (d.Elements.ContainsKey(key)) return d.Elements.GetName(key);
            return null;
        }

        public void Write(Stream stream) => Write(stream, false);

        public void Write(Stream stream, bool keepOpen)
        {
            var pdf = _source != null ? Open(_source) : BuildNew();
            if (_source != null)
                CopyFieldState(pdf);
            if (pdf.Internals.Catalog.Elements.GetDictionary("/AcroForm") is PdfDictionary acro)
                acro.Elements["/NeedAppearances"] = new PdfBoolean(true);
            EmbeddedFiles.Store(pdf);
            MarkupStore.Write(pdf, this);
            for (int i = 0; i < Math.Min(pdf.PageCount, Pages.Count); i++)
                ShapeDrawer.Draw(pdf.Pages[i], Pages[i]);
            var signing = _source != null ? PrepareSignatures(pdf) : new List<(SignatureField, string)>();
            var buffer = new MemoryStream();
            pdf.Save(buffer, false);
            var bytes = buffer.ToArray();
            foreach (var (field, marker) in signing)
                Sign(bytes, field, marker);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Gives each signature field that has a handler and no signature yet a signature dictionary
        /// with room for the byte range and the signature; returns the marker that finds each one.
        /// </summary>
        private List<(SignatureField Field, string Marker)> PrepareSignatures(PdfDocument copy)
        {
            var result = new List<(SignatureField, string)>();
            var live = Fields.ToList();
            var target = WalkFields(copy);
            for (int i = 0; i < Math.Min(live.Count, target.Count); i++)
            {
                if (live[i] is not SignatureField field || field.SignatureHandler == null || field.IsSigned)
                    continue;
                var handler = field.SignatureHandler;
                var marker = "[0 " + new string('9', 10) + " " + new string('9', 10) + " " + new string('9', 10) + i.ToString().PadLeft(3) + "]";
                var signature = new PdfDictionary(copy);
                signature.Elements.SetName("/Type", "/Sig");
                signature.Elements.SetName("/Filter", "/" + handler.Filter);
                signature.Elements.SetName("/SubFilter", "/" + handler.SubFilter);
                signature.Elements.SetString("/Name", handler.Name ?? "");
                signature.Elements.SetString("/M", "D:" + handler.SignDate.ToUniversalTime().ToString("yyyyMMddHHmmss") + "Z");
                if (field.Reason != null) signature.Elements.SetString("/Reason", field.Reason);
                if (field.Location != null) signature.Elements.SetString("/Location", field.Location);
                if (field.ContactInfo != null) signature.Elements.SetString("/ContactInfo", field.ContactInfo);
                signature.Elements["/ByteRange"] = new PdfLiteral(marker);
                signature.Elements["/Contents"] = new PdfLiteral("<" + new string('0', handler.MaxDigestLength * 2) + ">");
                copy.Internals.AddObject(signature);
                target[i].Field.Elements["/V"] = signature.Reference;
                result.Add((field, marker));
            }
            return result;
        }

        /// <summary>
        /// Fills in the byte range and the handler's signature over the bytes outside the
        /// signature's contents.
        /// </summary>
        private static void Sign(byte[] bytes, SignatureField field, string marker)
        {
            var latin1 = System.Text.Encoding.Latin1;
            var text = latin1.GetString(bytes);
            int rangeAt = text.IndexOf(marker, StringComparison.Ordinal);
            int contentsStart = text.IndexOf("/Contents", rangeAt, StringComparison.Ordinal);
            if (contentsStart < 0)
                contentsStart = text.LastIndexOf("/Contents", rangeAt, StringComparison.Ordinal);
            contentsStart = text.IndexOf('<', contentsStart);
            int contentsEnd = text.IndexOf('>', contentsStart) + 1;
            var range = $"[0 {contentsStart} {contentsEnd} {bytes.Length - contentsEnd}]".PadRight(marker.Length);
            latin1.GetBytes(range).CopyTo(bytes, rangeAt);
            var signed = new byte[contentsStart + bytes.Length - contentsEnd];
            Array.Copy(bytes, 0, signed, 0, contentsStart);
            Array.Copy(bytes, contentsEnd, signed, contentsStart, bytes.Length - contentsEnd);
            var hex = Convert.ToHexString(field.SignatureHandler.Sign(signed));
            var room = contentsEnd - contentsStart - 2;
            if (hex.Length > room)
                throw new InvalidOperationException("The signature is larger than the room reserved for it.");
            latin1.GetBytes(hex.PadRight(room, '0')).CopyTo(bytes, contentsStart + 1);
        }

        /// <summary>
        /// Append mode keeps the loaded bytes as they are while nothing changed, so a signature
        /// stays valid; changes are written in full (PDFsharp writes no incremental updates).
        /// </summary>
        public void Write(Stream stream, DocumentWriteMode mode, bool keepOpen)
        {
            if (mode == DocumentWriteMode.Append && _source != null && !_changed)
                stream.Write(_source, 0, _source.Length);
            else
                Write(stream, keepOpen);
        }

        /// <summary>
        /// Only KeepOpen is read from the options, and even that does not change what is written.
        /// The write mode and the XFA write settings are ignored, so an Append request is written
        /// in full here, while PDFKit honours the requested mode.
        /// </summary>
        public void Write(Stream stream, WriteOptions options) => Write(stream, options?.KeepOpen ?? false);

        private static readonly string[] FieldStateKeys = { "/V", "/Ff" };

        private void CopyFieldState(PdfDocument copy)
        {
            var live = WalkFields(Pdf);
            var target = WalkFields(copy);
            for (int i = 0; i < Math.Min(live.Count, target.Count); i++)
            {
                CopyKeys(live[i].Field, target[i].Field, copy, FieldStateKeys);
                for (int w = 0; w < Math.Min(live[i].Widgets.Count, target[i].Widgets.Count); w++)
                    CopyKeys(live[i].Widgets[w], target[i].Widgets[w], copy, new[] { "/AS" });
            }
        }

        private static void CopyKeys(PdfDictionary from, PdfDictionary to, PdfDocument owner, string[] keys)
        {
            foreach (var key in keys)
            {
                var value = Resolve(from.Elements[key]);
                switch (value)
                {
                    case null: to.Elements.Remove(key); break;
                    case PdfString text: to.Elements.SetString(key, text.Value); break;
                    case PdfName name: to.Elements.SetName(key, name.Value); break;
                    case PdfInteger number: to.Elements.SetInteger(key, number.Value); break;
                    case PdfArray array:
                        var copy = new PdfArray(owner);
                        foreach (var element in array.Elements)
                            if (Resolve(element) is PdfString s) copy.Elements.Add(new PdfString(s.Value));
                        to.Elements[key] = copy;
                        break;
                }
            }
        }

        /// <summary>
        /// A document made in memory: each page is blank, or the content of the source page that a
        /// PageShape on it draws, imported without the source's annotations.
        /// </summary>
        private PdfDocument BuildNew()
        {
            var pdf = new PdfDocument();
            var imports = new Dictionary<Document, PdfDocument>();
            foreach (var page in Pages)
            {
                var source = page.VisualOverlay.OfType<Shapes.PageShape>().Select(s => s.Page).FirstOrDefault(p => p?.Document?._source != null);
                if (source != null)
                {
                    if (!imports.TryGetValue(source.Document, out var import))
                    {
                        var bytes = new MemoryStream();
                        source.Document.Write(bytes);
                        imports[source.Document] = import = PdfReader.Open(new MemoryStream(bytes.ToArray()), PdfDocumentOpenMode.Import);
                    }
                    // The page shape draws the page's content; its annotations are the new page's own.
                    pdf.AddPage(import.Pages[source.Index]).Elements.Remove("/Annots");
                    continue;
                }
                var p = pdf.AddPage();
                p.Width = PdfSharp.Drawing.XUnit.FromPoint(page.Width);
                p.Height = PdfSharp.Drawing.XUnit.FromPoint(page.Height);
            }
            return pdf;
        }

        public FormData Export(TallComponents.PDF.Forms.Data.SubmitFormat format, bool exportEmpty)
        {
            return FormData.FromFields(Fields, format, exportEmpty);
        }

        /// <summary>
        /// Flatten only sets the read-only flag on every field, so the fields and their widgets
        /// stay in the written file. PDFKit turns them into static page content instead.
        /// </summary>
        public void Flatten()
        {
            foreach (var field in Fields) field.ReadOnly = true;
        }
    }

    public class PageCollection : IEnumerable<Page>
    {
        private readonly Document _document;
        private readonly List<Page> _pages = new();
        internal PageCollection(Document document) { _document = document; }
        public int Count => _pages.Count;
        public Page this[int index] => _pages[index];
        internal void AddLoaded(Page page) { page.Index = _pages.Count; _pages.Add(page); }
        public void Add(Page page) { page.Document = _document; page.Index = _pages.Count; _pages.Add(page); }
        public IEnumerator<Page> GetEnumerator() => _pages.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
