// Stand-in for TallComponents PDFKit.NET: embedded files, XFA information and events, form data
// export, actions, signing handlers, barcodes and licensing.
using BitMiracle.LibTiff.Classic;
using PdfSharp.Pdf;
using TallComponents.PDF.Forms.Fields;

namespace TallComponents
{
    /// <summary>
    /// Bitmap copies its bytes out unchanged when their leading bytes already mark the requested
    /// format, and otherwise decodes them to RGB and re-encodes them. EmbeddedFileCollection reads
    /// name and file-spec pairs from the catalog's embedded-files name array. Its Store rebuilds
    /// that array sorted by ordinal name, or drops it when the collection is empty. FormData keeps
    /// the values of value fields, skipping empty ones unless asked, and writes them as UTF-8 in
    /// the chosen format, nesting dotted names for XDP. Licence keys are stored but IsRegistered is
    /// fixed at false, and XfaActionCollection.Execute does nothing.
    /// </summary>
    public class ApplicationException : System.ApplicationException
    {
        public ApplicationException(string message) : base(message) { }
    }
}

namespace TallComponents.Licensing
{
    /// <summary>
    /// Licence keys by product name. The stand-in knows no valid key, so nothing registered here
    /// unlocks anything.
    /// </summary>
    public static class LicenseCollection
    {
        private static readonly Dictionary<string, string> Keys = new();
        public static void Add(string product, string key) => Keys[product] = key;
    }

    public static class LicenseManager
    {
        private static readonly HashSet<string> Keys = new();
        public static void RegisterKey(string key) { if (!string.IsNullOrEmpty(key)) Keys.Add(key); }
        public static bool IsRegistered => false;
    }
}

namespace TallComponents.PDF
{
    public class Bitmap
    {
        public enum FileFormat { Png, Jpeg, Tiff }
        public Bitmap(byte[] data) { Data = data; }
        public Bitmap(Stream stream) { var ms = new MemoryStream(); stream.CopyTo(ms); Data = ms.ToArray(); }
        public byte[] Data { get; }

        /// <summary>
        /// Writes the image in the format asked for: as it is when it is in that format already,
        /// else decoded and encoded anew (PNG and JPEG by the stb ports, TIFF uncompressed RGB).
        /// </summary>
        public void Save(Stream stream, FileFormat format, int quality)
        {
            if (FormatOf(Data) == format)
            {
                stream.Write(Data, 0, Data.Length);
                return;
            }
            var image = StbImageSharp.ImageResult.FromMemory(Data, StbImageSharp.ColorComponents.RedGreenBlue);
            var writer = new StbImageWriteSharp.ImageWriter();
            if (format == FileFormat.Png)
                writer.WritePng(image.Data, image.Width, image.Height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream);
            else if (format == FileFormat.Jpeg)
                writer.WriteJpg(image.Data, image.Width, image.Height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, quality);
            else
                WriteTiff(stream, image);
        }

        private static FileFormat? FormatOf(byte[] data) => data switch
        {
            [0x89, (byte)'P', (byte)'N', (byte)'G', ..] => FileFormat.Png,
            [0xFF, 0xD8, ..] => FileFormat.Jpeg,
            [(byte)'I', (byte)'I', 42, 0, ..] or [(byte)'M', (byte)'M', 0, 42, ..] => FileFormat.Tiff,
            _ => null,
        };

        /// <summary>A TIFF of one strip of 8-bit RGB pixels, written by LibTiff.</summary>
        private static void WriteTiff(Stream stream, StbImageSharp.ImageResult image)
        {
            var buffer = new MemoryStream();
            using (var tiff = Tiff.ClientOpen("image", "w", buffer, new TiffStream()))
            {
                tiff.SetField(TiffTag.IMAGEWIDTH, image.Width);
                tiff.SetField(TiffTag.IMAGELENGTH, image.Height);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tiff.SetField(TiffTag.ROWSPERSTRIP, image.Height);
                tiff.WriteEncodedStrip(0, image.Data, image.Data.Length);
            }
            stream.Write(buffer.ToArray());
        }
    }

    public class EmbeddedFile
    {
        private byte[] _data;
        public EmbeddedFile(Stream stream, string fileName) : this(stream, fileName, fileName) { }

        public EmbeddedFile(Stream stream, string fileName, string name)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            _data = ms.ToArray();
            FileName = fileName;
            Name = name ?? fileName;
        }
        public string FileName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string MimeType { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ModificationDate { get; set; }
        public int Size => _data.Length;
        public byte[] Data => _data;
        public void Write(Stream stream) => stream.Write(_data, 0, _data.Length);
    }

    public class EmbeddedFileCollection : IEnumerable<EmbeddedFile>
    {
        private readonly List<EmbeddedFile> _files = new();
        public int Count => _files.Count;
        public EmbeddedFile this[int index] => _files[index];
        public EmbeddedFile this[string name] => _files.FirstOrDefault(f => f.Name == name);
        internal event Action Modified;
        public void Add(EmbeddedFile file) { _files.Add(file); Modified?.Invoke(); }
        public bool Remove(EmbeddedFile file) { Modified?.Invoke(); return _files.Remove(file); }
        public void RemoveAt(int index) { _files.RemoveAt(index); Modified?.Invoke(); }
        public IEnumerator<EmbeddedFile> GetEnumerator() => _files.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        internal void Load(PdfDocument pdf)
        {
            var names = pdf.Internals.Catalog.Elements.GetDictionary("/Names")?.Elements.GetDictionary("/EmbeddedFiles")?.Elements.GetArray("/Names");
            if (names == null) return;
            for (int i = 0; i + 1 < names.Elements.Count; i += 2)
            {
                var name = names.Elements.GetString(i);
                if (Document.Resolve(names.Elements[i + 1]) is not PdfDictionary spec) continue;
                var ef = spec.Elements.GetDictionary("/EF");
                var streamDict = ef == null ? null : Document.Resolve(ef.Elements["/F"]) as PdfDictionary;
                var bytes = streamDict?.Stream?.UnfilteredValue ?? Array.Empty<byte>();
                _files.Add(new EmbeddedFile(new MemoryStream(bytes), spec.Elements.GetString("/F"), name)
                {
                    Description = spec.Elements.GetString("/Desc"),
                    MimeType = streamDict?.Elements.GetName("/Subtype")?.TrimStart('/')
                });
            }
        }

        internal void Store(PdfDocument pdf)
        {
            var catalog = pdf.Internals.Catalog;
            var namesDict = catalog.Elements.GetDictionary("/Names");
            if (_files.Count == 0)
            {
                namesDict?.Elements.Remove("/EmbeddedFiles");
                return;
            }
            if (namesDict == null)
            {
                namesDict = new PdfDictionary(pdf);
                catalog.Elements["/Names"] = namesDict;
            }
            var array = new PdfArray(pdf);
            foreach (var file in _files.OrderBy(f => f.Name, StringComparer.Ordinal))
            {
                var stream = new PdfDictionary(pdf);
                stream.Elements.SetName("/Type", "/EmbeddedFile");
                stream.CreateStream(file.Data);
                pdf.Internals.AddObject(stream);
                var ef = new PdfDictionary(pdf);
                ef.Elements["/F"] = stream.Reference;
                var spec = new PdfDictionary(pdf);
                spec.Elements.SetName("/Type", "/Filespec");
                spec.Elements.SetString("/F", file.FileName ?? file.Name);
                spec.Elements.SetString("/UF", file.FileName ?? file.Name);
                if (file.Description != null) spec.Elements.SetString("/Desc", file.Description);
                spec.Elements["/EF"] = ef;
                array.Elements.Add(new PdfString(file.Name));
                array.Elements.Add(spec);
            }
            var tree = new PdfDictionary(pdf);
            tree.Elements["/Names"] = array;
            namesDict.Elements["/EmbeddedFiles"] = tree;
        }
    }
}

namespace TallComponents.PDF
{
    public class XfaAction { }

    public class XfaActionCollection : List<XfaAction>
    {
        public void Execute(object args) { }
    }

    public class XfaActionArgs
    {
        public string PrevText { get; set; }
        public int SelStart { get; set; }
        public int SelEnd { get; set; }
        public string Change { get; set; }
        public string FullText { get; set; }
        public string NewText { get; set; }
    }

}

namespace TallComponents.PDF.Actions
{
    public abstract class Action { }
    public class JavaScriptAction : Action
    {
        public string JavaScript { get; set; }
    }
    public class ActionCollection : List<Action> { }
    public class UriAction : Action
    {
        public UriAction(string uri) { Uri = uri; }
        public string Uri { get; set; }
    }
    public class LaunchAction : Action
    {
        public string Path { get; set; }
    }
    public class GoToAction : Action
    {
        public TallComponents.PDF.Navigation.Destination Destination { get; set; }
    }
}

namespace TallComponents.PDF.Navigation
{
    public abstract class Destination { }
    public class InternalDestination : Destination
    {
        public Page Page { get; set; }
    }
}

namespace TallComponents.PDF.DynamicXfa
{
    public class XfaInfo
    {
        public XfaActionCollection PrePrintActions { get; } = new();
        public XfaActionCollection PostPrintActions { get; } = new();
        public XfaActionCollection PreSaveActions { get; } = new();
        public XfaActionCollection PostSaveActions { get; } = new();
        public string Xdp { get; set; }
        internal Document Document { get; set; }

        /// <summary>
        /// The widgets of a page in the order they are drawn; XFA layout objects are not rebuilt.
        /// </summary>
        public IEnumerable<XfaPageObject> GetPageObjectsInZOrder(int pageIndex)
            => Document.Pages[pageIndex].Widgets.Select(w => new XfaPageObject { Widget = w });
    }

    public class XfaFontSubstitutionEventArgs : EventArgs
    {
        public string FontName { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public string Text { get; set; }
        public string FontPath { get; set; }
    }

    public class XfaDocumentChangedEventArgs : EventArgs
    {
        public Dictionary<string, object> ChangedWidgets { get; } = new();
    }

    public class XfaFieldValueChangedEventArgs : EventArgs
    {
        public Field Field { get; set; }
    }

    public enum XfaSubmitFormat { FormData_XML, FormData_PDF, FormData_URLEncoded, XFD, XDP, Html }
    public enum XfaTextEncoding { Utf8, Utf16 }

    public class XfaSubmitEventArgs : EventArgs
    {
        public string Target { get; set; }
        public XfaSubmitFormat Format { get; set; }
        public XfaTextEncoding TextEncoding { get; set; }
        public string XdpContent { get; set; }
    }

    public class XfaWriteOptions
    {
        public TallComponents.PDF.XfaDocumentMode DocumentMode { get; set; }
    }

    public class XfaPageObject
    {
        public TallComponents.PDF.Shapes.Shape Shape { get; set; }
        public TallComponents.PDF.Annotations.Widgets.Widget Widget { get; set; }
    }

    public delegate void XfaEventHandler<T>(Document sender, T e);

    public class XfaOpenOptions
    {
        public string FontFolder { get; set; }
        public bool SimulateUserEvents { get; set; }
        public event XfaEventHandler<XfaFontSubstitutionEventArgs> ResolveFontSubstitution;
        public event XfaEventHandler<XfaDocumentChangedEventArgs> DocumentChanged;
        public event XfaEventHandler<XfaFieldValueChangedEventArgs> FieldValueChanged;
    }
}

namespace TallComponents.PDF.Forms.Data
{
    public enum SubmitFormat { Fdf, Xfa, Xfdf, Xhtml, Xml, Html }

    /// <summary>
    /// Field values exported in one of the submit formats.
    /// </summary>
    public class FormData
    {
        public SubmitFormat Format { get; set; }
        public Dictionary<string, string> Values { get; } = new();
        public IEnumerable<string> FullNames => Values.Keys;

        /// <summary>
        /// A field's exported value; XFDF values come as their value element.
        /// </summary>
        public string this[string fullName] => !Values.TryGetValue(fullName, out var v) ? null
            : Format == SubmitFormat.Xfdf ? new System.Xml.Linq.XElement("value", v).ToString() : v;

        internal static FormData FromFields(FieldCollection fields, SubmitFormat format, bool exportEmpty)
        {
            var data = new FormData { Format = format };
            foreach (var field in fields.OfType<ValueField>())
                if (exportEmpty || !string.IsNullOrEmpty(field.Value))
                    data.Values[field.FullName] = field.Value ?? "";
            return data;
        }

        public void Write(Stream stream)
        {
            System.Xml.Linq.XNamespace xfdf = "http://ns.adobe.com/xfdf/";
            string text = Format switch
            {
                SubmitFormat.Xfa => Xdp().ToString(),
                SubmitFormat.Xfdf => new System.Xml.Linq.XElement(xfdf + "xfdf",
                    new System.Xml.Linq.XElement(xfdf + "fields", Values.Select(v => new System.Xml.Linq.XElement(xfdf + "field",
                        new System.Xml.Linq.XAttribute("name", v.Key), new System.Xml.Linq.XElement(xfdf + "value", v.Value))))).ToString(),
                SubmitFormat.Html => string.Join("&", Values.Select(v => Uri.EscapeDataString(v.Key) + "=" + Uri.EscapeDataString(v.Value))),
                SubmitFormat.Xhtml => new System.Xml.Linq.XElement("html", new System.Xml.Linq.XElement("body",
                    Values.Select(v => new System.Xml.Linq.XElement("p", new System.Xml.Linq.XAttribute("id", v.Key), v.Value)))).ToString(),
                SubmitFormat.Fdf => "%FDF-1.2\n1 0 obj\n<< /FDF << /Fields [" + string.Concat(Values.Select(v => $"<< /T ({Escape(v.Key)}) /V ({Escape(v.Value)}) >>")) + "] >> >>\nendobj\ntrailer\n<< /Root 1 0 R >>\n%%EOF\n",
                _ => new System.Xml.Linq.XElement("fields", Values.Select(v => new System.Xml.Linq.XElement("field", new System.Xml.Linq.XAttribute("name", v.Key), v.Value))).ToString(),
            };
            var bytes = System.Text.Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string text) => text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");

        /// <summary>
        /// XDP datasets: the dotted field names become nested elements under one root.
        /// </summary>
        private System.Xml.Linq.XElement Xdp()
        {
            System.Xml.Linq.XNamespace xdp = "http://ns.adobe.com/xdp/";
            System.Xml.Linq.XNamespace xfa = "http://www.xfa.org/schema/xfa-data/1.0/";
            var data = new System.Xml.Linq.XElement(xfa + "data");
            foreach (var (name, value) in Values)
            {
                var parent = data;
                var parts = name.Split('.').Select(p => System.Xml.XmlConvert.EncodeLocalName(System.Text.RegularExpressions.Regex.Replace(p, @"\[\d+\]$", ""))).ToArray();
                foreach (var part in parts[..^1])
                    parent = parent.Element(part) ?? Add(parent, new System.Xml.Linq.XElement(part));
                parent.Add(new System.Xml.Linq.XElement(parts[^1], value));
            }
            if (data.Elements().Count() != 1)
                data = new System.Xml.Linq.XElement(xfa + "data", new System.Xml.Linq.XElement("form1", data.Elements()));
            return new System.Xml.Linq.XElement(xdp + "xdp", new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + "xdp", xdp),
                new System.Xml.Linq.XElement(xfa + "datasets", new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + "xfa", xfa), data));
        }

        private static System.Xml.Linq.XElement Add(System.Xml.Linq.XElement parent, System.Xml.Linq.XElement child)
        {
            parent.Add(child);
            return child;
        }
    }
}

namespace TallComponents.PDF.DigitalSignatures
{
    public abstract class SignatureHandler
    {
        public abstract string Filter { get; }
        public abstract string SubFilter { get; }
        public abstract string Name { get; }
        public abstract string DistinguishedName { get; }
        public abstract byte[][] Certificates { get; }
        public abstract DateTime SignDate { get; }
        public abstract int MaxDigestLength { get; }
        public abstract bool CanSign { get; }
        public abstract bool CanVerify { get; }
        public abstract byte[] Sign(byte[] bytesToSign);
        public abstract bool Verify(byte[] bytesToVerify, byte[] digest, byte[][] certificates);
    }
}

namespace TallComponents.PDF.Forms.Fields.Barcodes.Properties
{
    public enum UpsMode { None, Mode2, Mode3, Mode4, Mode5, Mode6,
    StandardSymbol,
    SecureSymbol,
    UsCarrier,
    InternationalCarrier,
 }
    public enum DataPreprocessing { Unspecified, None, Tilde,
    FlateCompress,
 }
    public enum Checksum { Unspecified, None, Auto, Mod10, Mod43,
    OneMod10,
    OneMod10OneMod11,
    TwoMod10,
 }
    public enum CharEncoding { Unspecified, UTF8, Latin1,
    None,
    FontSpecific,
    BigFive,
    GBK,
    ShiftJIS,
    UTF16,
    GB18030,
    GB2312,
    ISO88591,
    ISO88592,
    ISO88597,
    KSC5601,
    UCS2,

 }
    public enum TextLocation { None, Above, AboveEmbedded, Below, BelowEmbedded }

    public class BarcodeProperties
    {
        public TextLocation? TextLocation { get; set; }
        public string Type { get; set; }
        public CharEncoding CharEncoding { get; set; }
        public Checksum Checksum { get; set; }
        public int DataColumnCount { get; set; }
        public int DataLength { get; set; }
        public DataPreprocessing DataPreprocessing { get; set; }
        public int DataRowCount { get; set; }
        public string EndChar { get; set; }
        public string ErrorCorrectionLeven { get; set; }
        public double ModuleHeight { get; set; }
        public double ModuleWidth { get; set; }
        public bool PrintCheckDigit { get; set; }
        public string RowColumnRatio { get; set; }
        public string StartChar { get; set; }
        public bool Truncate { get; set; }
        public UpsMode UpsMode { get; set; }
        public string WideNarrowRatio { get; set; }
    }
}
