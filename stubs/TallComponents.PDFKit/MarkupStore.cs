// Stand-in for TallComponents PDFKit.NET: keeps the markup annotations of the pages in the PDF,
// written as annotation dictionaries through PDFsharp and read back on load.
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF.Colors;

namespace TallComponents.PDF
{
    internal static class MarkupStore
    {
        private static readonly Dictionary<Type, string> Subtypes = new()
        {
            [typeof(Square)] = "/Square", [typeof(Circle)] = "/Circle", [typeof(Line)] = "/Line",
            [typeof(Polygon)] = "/Polygon", [typeof(Polyline)] = "/PolyLine", [typeof(Ink)] = "/Ink",
            [typeof(FreeText)] = "/FreeText", [typeof(Note)] = "/Text", [typeof(Stamp)] = "/Stamp",
            [typeof(TextMarkup)] = "/Highlight", [typeof(FileAttachment)] = "/FileAttachment",
        };

        private static readonly string[] TextMarkupSubtypes = { "/Highlight", "/Underline", "/StrikeOut", "/Squiggly" };

        public static void Write(PdfDocument pdf, Document document)
        {
            for (int i = 0; i < Math.Min(pdf.PageCount, document.Pages.Count); i++)
            {
                var page = pdf.Pages[i];
                var annots = page.Elements.GetArray("/Annots");
                if (annots == null)
                {
                    annots = new PdfArray(pdf);
                    page.Elements["/Annots"] = annots;
                }
                foreach (var item in annots.Elements.ToList())
                {
                    var subtype = (Document.Resolve(item) as PdfDictionary)?.Elements.GetName("/Subtype");
                    if (subtype != null && (Subtypes.ContainsValue(subtype) || TextMarkupSubtypes.Contains(subtype) || subtype == "/Popup"))
                        annots.Elements.Remove(item);
                }
                var written = new Dictionary<Markup, PdfDictionary>();
                foreach (var markup in document.Pages[i].Markups)
                {
                    var dict = ToDictionary(pdf, page, markup);
                    pdf.Internals.AddObject(dict);
                    annots.Elements.Add(dict.Reference);
                    written[markup] = dict;
                }
                foreach (var (markup, dict) in written)
                {
                    if (markup.InReplyTo != null && written.TryGetValue(markup.InReplyTo, out var parent))
                        dict.Elements["/IRT"] = parent.Reference;
                    if (markup.Popup == null)
                        continue;
                    var popup = Base(pdf, page, markup.Popup, "/Popup");
                    popup.Elements["/Open"] = new PdfBoolean(markup.Popup.Open);
                    pdf.Internals.AddObject(popup);
                    popup.Elements["/Parent"] = dict.Reference;
                    dict.Elements["/Popup"] = popup.Reference;
                    annots.Elements.Add(popup.Reference);
                }
            }
        }

        private static PdfDictionary Base(PdfDocument pdf, PdfPage page, Annotations.Annotation annotation, string subtype)
        {
            var dict = new PdfDictionary(pdf);
            dict.Elements.SetName("/Type", "/Annot");
            dict.Elements.SetName("/Subtype", subtype);
            dict.Elements["/Rect"] = Numbers(pdf, annotation.Left, annotation.Bottom, annotation.Left + annotation.Width, annotation.Bottom + annotation.Height);
            dict.Elements.SetInteger("/F", (annotation.Print ? 4 : 0) | (annotation.Invisible ? 1 : 0) | (annotation.Hidden ? 2 : 0) | (annotation.NoRotate ? 16 : 0) | (annotation.Locked ? 128 : 0));
            if (annotation.Name != null) dict.Elements.SetString("/NM", annotation.Name);
            dict.Elements["/P"] = page.Reference;
            return dict;
        }

        private static PdfDictionary ToDictionary(PdfDocument pdf, PdfPage page, Markup markup)
        {
            var subtype = markup is TextMarkup textMarkup ? TextMarkupSubtypes[(int)textMarkup.Appearance % 4]
                : markup is UnknownMarkup unknown ? unknown.Subtype ?? "/Text"
                : Subtypes.GetValueOrDefault(markup.GetType(), "/Text");
            var dict = Base(pdf, page, markup, subtype);
            if (markup.Contents != null) dict.Elements.SetString("/Contents", markup.Contents);
            if (markup.Author != null) dict.Elements.SetString("/T", markup.Author);
            if (markup.Subject != null) dict.Elements.SetString("/Subj", markup.Subject);
            if (markup.Text != null) dict.Elements.SetString("/RC", markup.Text);
            if (markup.CreationDate != default) dict.Elements.SetString("/CreationDate", PdfDate(markup.CreationDate));
            if (markup.ModificationDate != default) dict.Elements.SetString("/M", PdfDate(markup.ModificationDate));
            dict.Elements.SetReal("/CA", markup.Opacity);
            SetColor(pdf, dict, "/C", markup.BorderColor ?? markup.Color);
            dict.Elements["/BS"] = new PdfDictionary(pdf) { Elements = { ["/W"] = new PdfReal(markup.BorderWidth) } };
            switch (markup)
            {
                case GeometricMarkup geometric:
                    SetColor(pdf, dict, "/IC", geometric.InteriorColor);
                    if (geometric.BorderEffect == BorderEffect.Cloudy)
                        dict.Elements["/BE"] = new PdfDictionary(pdf) { Elements = { ["/S"] = new PdfName("/C"), ["/I"] = new PdfInteger(geometric.BorderEffectIntensity) } };
                    break;
                case Line line:
                    dict.Elements["/L"] = Numbers(pdf, line.StartX, line.StartY, line.EndX, line.EndY);
                    dict.Elements["/LE"] = new PdfArray(pdf, new PdfName("/" + line.StartStyle), new PdfName("/" + line.EndStyle));
                    dict.Elements.SetReal("/LL", line.LeaderLine);
                    dict.Elements.SetReal("/LLE", line.LeaderLineExtension);
                    SetColor(pdf, dict, "/IC", line.InteriorColor);
                    break;
                case OpenShapeMarkup open:
                    dict.Elements["/Vertices"] = Numbers(pdf, (open.Vertices ?? Array.Empty<Vertex>()).SelectMany(v => new[] { v.X, v.Y }).ToArray());
                    SetColor(pdf, dict, "/IC", open.InteriorColor);
                    if (open is Polyline polyline)
                        dict.Elements["/LE"] = new PdfArray(pdf, new PdfName("/" + polyline.StartStyle), new PdfName("/" + polyline.EndStyle));
                    break;
                case Ink ink:
                    var list = new PdfArray(pdf);
                    foreach (var stroke in ink.InkList ?? Array.Empty<Vertex[]>())
                        list.Elements.Add(Numbers(pdf, stroke.SelectMany(v => new[] { v.X, v.Y }).ToArray()));
                    dict.Elements["/InkList"] = list;
                    break;
                case FreeText freeText:
                    var textColor = freeText.TextColor?.Convert();
                    dict.Elements.SetString("/DA", $"/{freeText.FontName ?? "Helv"} {freeText.FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture)} Tf"
                        + (textColor is RgbaColor c ? FormattableString.Invariant($" {c.R / 255} {c.G / 255} {c.B / 255} rg") : ""));
                    if (freeText.DefaultStyle != null) dict.Elements.SetString("/DS", freeText.DefaultStyle);
                    if (freeText.Intent != null) dict.Elements.SetName("/IT", "/" + freeText.Intent);
                    dict.Elements.SetInteger("/Q", freeText.TextAlignment);
                    break;
                case Note note:
                    dict.Elements.SetName("/Name", "/" + note.IconName);
                    dict.Elements["/Open"] = new PdfBoolean(note.Open);
                    break;
                case Stamp stamp:
                    dict.Elements.SetName("/Name", "/" + (stamp.IconName ?? stamp.Appearance.ToString()));
                    break;
                case TextMarkup text:
                    dict.Elements["/QuadPoints"] = Numbers(pdf, text.QuadPoints ?? Array.Empty<double>());
                    break;
                case FileAttachment attachment when attachment.EmbeddedFile != null:
                    dict.Elements.SetName("/Name", "/" + attachment.IconName);
                    var stream = new PdfDictionary(pdf);
                    stream.Elements.SetName("/Type", "/EmbeddedFile");
                    stream.CreateStream(attachment.EmbeddedFile.Data);
                    pdf.Internals.AddObject(stream);
                    var spec = new PdfDictionary(pdf);
                    spec.Elements.SetName("/Type", "/Filespec");
                    spec.Elements.SetString("/F", attachment.EmbeddedFile.FileName ?? "");
                    spec.Elements["/EF"] = new PdfDictionary(pdf) { Elements = { ["/F"] = stream.Reference } };
                    dict.Elements["/FS"] = spec;
                    break;
            }
            return dict;
        }

        public static void Read(Document document, PdfDocument pdf)
        {
            for (int i = 0; i < Math.Min(pdf.PageCount, document.Pages.Count); i++)
            {
                var annots = pdf.Pages[i].Elements.GetArray("/Annots");
                if (annots == null) continue;
                var read = new Dictionary<PdfDictionary, Markup>();
                foreach (var dict in annots.Elements.Select(Document.Resolve).OfType<PdfDictionary>())
                {
                    var markup = FromDictionary(dict);
                    if (markup == null) continue;
                    document.Pages[i].Markups.Add(markup);
                    read[dict] = markup;
                }
                foreach (var (dict, markup) in read)
                {
                    if (Document.Resolve(dict.Elements["/IRT"]) is PdfDictionary parent && read.TryGetValue(parent, out var repliedTo))
                    {
                        markup.InReplyTo = repliedTo;
                        repliedTo.Replies.Add(markup);
                    }
                    if (Document.Resolve(dict.Elements["/Popup"]) is PdfDictionary popupDict)
                    {
                        var popup = new Popup { Markup = markup, Open = popupDict.Elements.GetBoolean("/Open") };
                        popup.ReadRect(popupDict);
                        markup.Popup = popup;
                    }
                }
            }
        }

        private static Markup FromDictionary(PdfDictionary dict)
        {
            var subtype = dict.Elements.GetName("/Subtype");
            Markup markup = subtype switch
            {
                "/Square" => new Square(), "/Circle" => new Circle(), "/Line" => new Line(), "/Polygon" => new Polygon(),
                "/PolyLine" => new Polyline(), "/Ink" => new Ink(), "/FreeText" => new FreeText(), "/Text" => new Note(),
                "/Stamp" => new Stamp(), "/FileAttachment" => new FileAttachment(),
                _ when TextMarkupSubtypes.Contains(subtype) => new TextMarkup { Appearance = (TextMarkupAppearance)Array.IndexOf(TextMarkupSubtypes, subtype) },
                _ => null,
            };
            if (markup == null) return null;
            markup.ReadRect(dict);
            markup.Locked = (dict.Elements.GetInteger("/F") & 128) != 0;
            markup.NoRotate = (dict.Elements.GetInteger("/F") & 16) != 0;
            markup.Name = NullIfEmpty(dict.Elements.GetString("/NM"));
            markup.Contents = NullIfEmpty(dict.Elements.GetString("/Contents"));
            markup.Author = NullIfEmpty(dict.Elements.GetString("/T"));
            markup.Subject = NullIfEmpty(dict.Elements.GetString("/Subj"));
            markup.Text = NullIfEmpty(dict.Elements.GetString("/RC"));
            markup.CreationDate = ParseDate(dict.Elements.GetString("/CreationDate"));
            markup.ModificationDate = ParseDate(dict.Elements.GetString("/M"));
            markup.Opacity = dict.Elements.ContainsKey("/CA") ? dict.Elements.GetReal("/CA") : 1;
            markup.BorderColor = GetColor(dict, "/C");
            if (dict.Elements.GetDictionary("/BS") is PdfDictionary bs && bs.Elements.ContainsKey("/W"))
                markup.BorderWidth = bs.Elements.GetReal("/W");
            switch (markup)
            {
                case GeometricMarkup geometric:
                    geometric.InteriorColor = GetColor(dict, "/IC");
                    if (dict.Elements.GetDictionary("/BE") is PdfDictionary be && be.Elements.GetName("/S") == "/C")
                    {
                        geometric.BorderEffect = BorderEffect.Cloudy;
                        geometric.BorderEffectIntensity = be.Elements.GetInteger("/I");
                    }
                    break;
                case Line line:
                    var l = Reals(dict.Elements.GetArray("/L"));
                    if (l.Length == 4) (line.StartX, line.StartY, line.EndX, line.EndY) = (l[0], l[1], l[2], l[3]);
                    (line.StartStyle, line.EndStyle) = EndStyles(dict);
                    line.LeaderLine = dict.Elements.GetReal("/LL");
                    line.LeaderLineExtension = dict.Elements.GetReal("/LLE");
                    line.InteriorColor = GetColor(dict, "/IC");
                    break;
                case OpenShapeMarkup open:
                    open.Vertices = Vertices(Reals(dict.Elements.GetArray("/Vertices")));
                    open.InteriorColor = GetColor(dict, "/IC");
                    if (open is Polyline polyline)
                        (polyline.StartStyle, polyline.EndStyle) = EndStyles(dict);
                    break;
                case Ink ink:
                    ink.InkList = dict.Elements.GetArray("/InkList")?.Elements.Select(Document.Resolve).OfType<PdfArray>().Select(a => Vertices(Reals(a))).ToArray();
                    break;
                case FreeText freeText:
                    var da = (dict.Elements.GetString("/DA") ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    int tf = Array.IndexOf(da, "Tf");
                    if (tf >= 2)
                    {
                        freeText.FontName = da[tf - 2].TrimStart('/');
                        freeText.FontSize = double.Parse(da[tf - 1], System.Globalization.CultureInfo.InvariantCulture);
                    }
                    int rg = Array.IndexOf(da, "rg");
                    if (rg >= 3)
                        freeText.TextColor = Rgb(da.Skip(rg - 3).Take(3).Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray());
                    freeText.DefaultStyle = NullIfEmpty(dict.Elements.GetString("/DS"));
                    freeText.Intent = dict.Elements.GetName("/IT")?.TrimStart('/');
                    freeText.TextAlignment = dict.Elements.GetInteger("/Q");
                    break;
                case Note note:
                    note.IconName = dict.Elements.GetName("/Name")?.TrimStart('/') ?? "Note";
                    note.Open = dict.Elements.GetBoolean("/Open");
                    break;
                case Stamp stamp:
                    stamp.IconName = dict.Elements.GetName("/Name")?.TrimStart('/');
                    stamp.Appearance = Enum.TryParse<StampAppearance>(stamp.IconName, out var appearance) ? appearance : StampAppearance.Unknown;
                    break;
                case TextMarkup text:
                    text.QuadPoints = Reals(dict.Elements.GetArray("/QuadPoints"));
                    break;
                case FileAttachment attachment:
                    attachment.IconName = dict.Elements.GetName("/Name")?.TrimStart('/') ?? "PushPin";
                    var spec = Document.Resolve(dict.Elements["/FS"]) as PdfDictionary;
                    var file = Document.Resolve(spec?.Elements.GetDictionary("/EF")?.Elements["/F"]) as PdfDictionary;
                    if (file?.Stream != null)
                        attachment.EmbeddedFile = new EmbeddedFile(new MemoryStream(file.Stream.UnfilteredValue), spec.Elements.GetString("/F"));
                    break;
            }
            return markup;
        }

        private static string NullIfEmpty(string text) => string.IsNullOrEmpty(text) ? null : text;

        private static PdfArray Numbers(PdfDocument pdf, params double[] values)
            => new PdfArray(pdf, values.Select(v => (PdfItem)new PdfReal(v)).ToArray());

        private static double[] Reals(PdfArray array)
            => array == null ? Array.Empty<double>() : array.Elements.Select(Document.Resolve).Select(e => e is PdfInteger i ? i.Value : e is PdfReal r ? r.Value : 0).ToArray();

        private static Vertex[] Vertices(double[] xy)
            => Enumerable.Range(0, xy.Length / 2).Select(i => new Vertex(xy[2 * i], xy[2 * i + 1])).ToArray();

        private static (LineEndStyle, LineEndStyle) EndStyles(PdfDictionary dict)
        {
            var names = dict.Elements.GetArray("/LE")?.Elements.Select(e => (Document.Resolve(e) as PdfName)?.Value.TrimStart('/')).ToArray() ?? Array.Empty<string>();
            LineEndStyle Parse(int i) => i < names.Length && Enum.TryParse<LineEndStyle>(names[i], out var s) ? s : LineEndStyle.None;
            return (Parse(0), Parse(1));
        }

        private static void SetColor(PdfDocument pdf, PdfDictionary dict, string key, DeviceColor color)
        {
            if (color == null) return;
            var rgba = color.Convert();
            dict.Elements[key] = Numbers(pdf, rgba.R / 255, rgba.G / 255, rgba.B / 255);
        }

        private static DeviceColor GetColor(PdfDictionary dict, string key) => Rgb(Reals(dict.Elements.GetArray(key)));

        /// <summary>The colour of three components from 0 to 1, as /C, /IC and a /DA's rg give them.</summary>
        private static DeviceColor Rgb(double[] c)
            => c.Length == 3 ? new RgbColor((byte)Math.Round(c[0] * 255), (byte)Math.Round(c[1] * 255), (byte)Math.Round(c[2] * 255)) : null;

        private static string PdfDate(DateTime date) => "D:" + date.ToUniversalTime().ToString("yyyyMMddHHmmss") + "Z";

        private static DateTime ParseDate(string text)
        {
            if (string.IsNullOrEmpty(text) || !text.StartsWith("D:") || text.Length < 16) return default;
            return DateTime.TryParseExact(text.Substring(2, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out var d) ? d.ToLocalTime() : default;
        }
    }
}
