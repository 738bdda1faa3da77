// Stand-in for TallComponents PDFKit.NET: AcroForm fields. Values are read from and written to the
// field dictionaries that PDFsharp loaded.
using PdfSharp.Pdf;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.DynamicXfa;

namespace TallComponents.PDF.Forms.Fields
{
    public enum RequiredMode { Optional, Warn, Required }
    public enum ScrollPolicy { As_Needed, Always_Off, Always_On }
    public enum DateTimeFormat { Date, Time, DateTime }
    public enum XfaStroke { Solid, Dashed, Dotted, Lowered, Raised, EtchedInset, EtchedOutset, DoubleBroken, DoubleRaised }

    public class Edge
    {
        public Colors.DeviceColor BorderColor { get; set; }
        public double Width { get; set; }
        public double Margin { get; set; }
        public XfaStroke Stroke { get; set; }
    }

    public class FieldXfaInfo
    {
        public ScrollPolicy? VScrollPolicy { get; set; }
        public ScrollPolicy? HScrollPolicy { get; set; }
        public Edge TopEdge { get; set; }
        public Edge LeftEdge { get; set; }
        public Edge RightEdge { get; set; }
        public Edge BottomEdge { get; set; }
        public XfaActionCollection ChangeActions { get; set; }
        public XfaActionCollection ClickActions { get; set; }
        public XfaActionCollection MouseEnterActions { get; set; }
        public XfaActionCollection MouseExitActions { get; set; }
        public XfaActionCollection MouseUpActions { get; set; }
        public XfaActionCollection MouseDownActions { get; set; }
        public XfaActionCollection EnterActions { get; set; }
        public XfaActionCollection ExitActions { get; set; }
    }

    public class FieldsChangedEventArgs : EventArgs
    {
        public FieldsChangedEventArgs(Field[] changed) { Changed = changed; }
        public Field[] Changed { get; }
    }

    public delegate void FieldsChangedEventHandler(FieldCollection sender, FieldsChangedEventArgs e);
    public delegate void XfaSubmitEventHandler(FieldCollection sender, XfaSubmitEventArgs e);

    public class FieldCollection : IEnumerable<Field>
    {
        private readonly List<Field> _fields = new();
        public event FieldsChangedEventHandler Changed;
        public int Count => _fields.Count;
        public Field this[int index] => _fields[index];
        public Field this[string fullName] => _fields.FirstOrDefault(f => f.FullName == fullName);
        internal void Add(Field field) { field.Collection = this; _fields.Add(field); }
        /// <summary>
        /// XfaSubmit is never raised in this stub, because no XFA events run. PDFKit raises it when
        /// an XFA form submits.
        /// </summary>
        public event XfaSubmitEventHandler XfaSubmit;
        public bool Contains(string fullName) => this[fullName] != null;
        internal void RaiseChanged(Field field) => Changed?.Invoke(this, new FieldsChangedEventArgs(new[] { field }));
        public IEnumerator<Field> GetEnumerator() => _fields.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class Field
    {
        internal PdfDictionary Dictionary;
        internal FieldCollection Collection;
        public string FullName { get; internal set; }
        public string Name => FullName?.Split('.').Last();
        public List<Widget> Widgets { get; } = new List<Widget>();
        public FieldXfaInfo XfaInfo { get; set; }
        /// <summary>
        /// RequiredMode is neither read from nor written to the field's required flag in /Ff,
        /// unlike PDFKit, where it follows that flag.
        /// </summary>
        public RequiredMode RequiredMode { get; set; }
        public string ToolTip { get; set; }

        public bool ReadOnly
        {
            get => (Flags & 1) != 0;
            set => Flags = value ? Flags | 1 : Flags & ~1;
        }

        internal int Flags
        {
            get => Dictionary?.Elements.GetInteger("/Ff") ?? _flags;
            set { if (Dictionary != null) Dictionary.Elements.SetInteger("/Ff", value); else _flags = value; }
        }
        private int _flags;

        internal string RawValue
        {
            get
            {
                var v = Dictionary?.Elements["/V"];
                if (v is PdfSharp.Pdf.Advanced.PdfReference r) v = r.Value;
                return v switch
                {
                    null => null,
                    PdfName n => n.Value.TrimStart('/'),
                    PdfString s => s.Value,
                    _ => v.ToString()
                };
            }
            set
            {
                if (RawValue == value) return;
                WriteValue(value);
                Collection?.RaiseChanged(this);
            }
        }

        protected virtual void WriteValue(string value)
        {
            if (value == null) Dictionary.Elements.Remove("/V");
            else Dictionary.Elements.SetString("/V", value);
        }

        internal static Field FromDictionary(PdfDictionary dict, string fullName, string type)
        {
            int flags = dict.Elements.GetInteger("/Ff");
            Field field = type switch
            {
                "/Btn" when (flags & (1 << 16)) != 0 && ImageField.AppearanceJpeg(dict) is byte[] jpeg => new ImageField { ImageValue = new Bitmap(jpeg) },
                "/Btn" when (flags & (1 << 16)) != 0 => new PushButtonField(),
                "/Btn" when (flags & (1 << 15)) != 0 => new RadioButtonField(),
                "/Btn" => new CheckBoxField(),
                "/Ch" when (flags & (1 << 17)) != 0 => new DropDownListField(),
                "/Ch" => new ListBoxField(),
                "/Sig" => new SignatureField(),
                _ when (flags & (1 << 13)) != 0 => new PasswordField(),
                _ => new TextField(),
            };
            field.Dictionary = dict;
            field.FullName = fullName;
            field.ToolTip = dict.Elements.GetString("/TU");
            if (dict.Elements.ContainsKey("/MaxLen") && field is TextField text)
                text.MaxLength = dict.Elements.GetInteger("/MaxLen");
            if (field is ListField list && dict.Elements.GetArray("/Opt") is PdfArray opts)
                foreach (var o in opts.Elements)
                {
                    var item = Document.Resolve(o);
                    if (item is PdfArray pair && pair.Elements.Count >= 2)
                        list.Options.Add(new ListOption(pair.Elements.GetString(1), pair.Elements.GetString(0)));
                    else if (item is PdfString s)
                        list.Options.Add(new ListOption(s.Value, s.Value));
                }
            return field;
        }
    }

    public abstract class ValueField : Field
    {
        public virtual string Value
        {
            get => RawValue;
            set => RawValue = value;
        }
        /// <summary>
        /// FormattedValue is the raw value here, with no format applied as PDFKit applies it.
        /// </summary>
        public string FormattedValue => Value;
    }

    public class TextField : ValueField
    {
        public bool RichText { get; set; }
        public bool Multiline
        {
            get => (Flags & (1 << 12)) != 0;
            set => Flags = value ? Flags | (1 << 12) : Flags & ~(1 << 12);
        }
        /// <summary>
        /// MaxLength is read once from /MaxLen. A new value is not written back to the dictionary,
        /// so the written file keeps the loaded limit.
        /// </summary>
        public int MaxLength { get; set; }
        public bool Comb => (Flags & (1 << 24)) != 0;
    }

    public class PasswordField : TextField { }
    public class NumericField : TextField
    {
        public NumberFormat Format { get; set; } = NumberFormat.Float;
    }

    public class DateTimeField : TextField
    {
        public DateTimeFormat Format { get; set; } = DateTimeFormat.Date;

        public DateTime DateTimeValue
        {
            get => DateTime.TryParse(Value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d) ? d : default;
            set => Value = value.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class CheckBoxField : ValueField
    {
        public const string DefaultOffValue = "Off";

        public string OnValue
        {
            get
            {
                foreach (var w in Widgets)
                    if (w.Dictionary?.Elements.GetDictionary("/AP")?.Elements.GetDictionary("/N") is PdfDictionary n)
                        foreach (var key in n.Elements.Keys)
                            if (key != "/Off") return key.TrimStart('/');
                return "Yes";
            }
        }

        public string OffValue => DefaultOffValue;

        public override string Value
        {
            get => RawValue ?? OffValue;
            set => RawValue = value;
        }

        protected override void WriteValue(string value)
        {
            Dictionary.Elements.SetName("/V", "/" + (value ?? OffValue));
            foreach (var w in Widgets) w.Dictionary?.Elements.SetName("/AS", "/" + (value ?? OffValue));
        }
    }

    public class RadioButtonOption
    {
        public string ExportName { get; set; }
        public RadioButtonWidget Widget { get; set; }
    }

    public class RadioButtonField : ValueField
    {
        public IEnumerable<RadioButtonOption> Options => Widgets.OfType<RadioButtonWidget>().Select(w => w.Option);

        public override string Value
        {
            get => RawValue ?? "Off";
            set => RawValue = value;
        }

        protected override void WriteValue(string value)
        {
            Dictionary.Elements.SetName("/V", "/" + (value ?? "Off"));
            foreach (var w in Widgets.OfType<RadioButtonWidget>())
                w.Dictionary?.Elements.SetName("/AS", w.Option.ExportName == value ? "/" + value : "/Off");
        }
    }

    public enum NumberFormat { Float, Decimal, Integer }

    public class ListOption
    {
        public ListOption(string displayName, string exportName) { DisplayName = displayName; ExportName = exportName; }
        public string DisplayName { get; set; }
        public string ExportName { get; set; }
    }

    public abstract class ListField : ValueField
    {
        public List<ListOption> Options { get; } = new List<ListOption>();
    }

    public class DropDownListField : ListField
    {
        public bool AllowTextEntry => (Flags & (1 << 18)) != 0;

        public ListOption DropDownListValue
        {
            get => Options.FirstOrDefault(o => o.ExportName == Value);
            set => Value = value?.ExportName;
        }
    }

    public class ListBoxField : ListField
    {
        public bool MultiSelect => (Flags & (1 << 21)) != 0;

        public ListOption[] ListBoxValue
        {
            get
            {
                var v = Dictionary?.Elements["/V"];
                if (v is PdfSharp.Pdf.Advanced.PdfReference r) v = r.Value;
                var names = v is PdfArray array ? array.Elements.Select(e => (e as PdfString)?.Value).ToList() : new List<string> { RawValue };
                return Options.Where(o => names.Contains(o.ExportName)).ToArray();
            }
            set
            {
                var selected = (value ?? Array.Empty<ListOption>()).Where(o => o != null).ToArray();
                if (selected.Length == 1) { RawValue = selected[0].ExportName; return; }
                var array = new PdfArray(Dictionary.Owner);
                foreach (var o in selected) array.Elements.Add(new PdfString(o.ExportName));
                Dictionary.Elements["/V"] = array;
                Collection?.RaiseChanged(this);
            }
        }
    }

    public class PushButtonField : Field { }
    public class SignatureField : Field
    {
        public DigitalSignatures.SignatureHandler SignatureHandler { get; set; }
        public bool IsSigned => Dictionary?.Elements["/V"] != null;
        private PdfDictionary Signature => Document.Resolve(Dictionary?.Elements["/V"]) as PdfDictionary;
        public string SignerName => Signature?.Elements.GetString("/Name");
        public string SignDate => Signature?.Elements.GetString("/M");
        internal byte[] SourceBytes { get; set; }

        /// <summary>
        /// Checks the signature's CMS over the byte range it names in the loaded bytes.
        /// </summary>
        public bool Verify()
        {
            var signature = Signature;
            var range = signature?.Elements.GetArray("/ByteRange");
            if (range == null || range.Elements.Count != 4 || SourceBytes == null)
                return false;
            try
            {
                int start = range.Elements.GetInteger(1), resume = range.Elements.GetInteger(2), rest = range.Elements.GetInteger(3);
                var signed = SourceBytes.Take(start).Concat(SourceBytes.Skip(resume).Take(rest)).ToArray();
                var contents = Convert.FromHexString(System.Text.Encoding.Latin1.GetString(SourceBytes, start + 1, resume - start - 2));
                System.Formats.Asn1.AsnDecoder.ReadEncodedValue(contents, System.Formats.Asn1.AsnEncodingRules.BER, out _, out _, out var length);
                var cms = new System.Security.Cryptography.Pkcs.SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(signed), detached: true);
                cms.Decode(contents.AsSpan(0, length));
                cms.CheckSignature(verifySignatureOnly: true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private string _reason, _location, _contactInfo;
        public string Reason { get => _reason ?? NullIfEmpty(Signature?.Elements.GetString("/Reason")); set => _reason = value; }
        public string Location { get => _location ?? NullIfEmpty(Signature?.Elements.GetString("/Location")); set => _location = value; }
        public string ContactInfo { get => _contactInfo ?? NullIfEmpty(Signature?.Elements.GetString("/ContactInfo")); set => _contactInfo = value; }
        private static string NullIfEmpty(string text) => string.IsNullOrEmpty(text) ? null : text;
        /// <summary>
        /// Appearance is never drawn when a field is signed in this stub. PDFKit uses it as the
        /// signature's visible appearance.
        /// </summary>
        public TallComponents.PDF.Shapes.ShapeCollection Appearance { get; set; }
    }
    public class ImageField : Field
    {
        public bool EmbedImageData { get; set; }
        /// <summary>
        /// Setting ImageValue does not change the button's appearance in the written file, as it
        /// would in PDFKit.
        /// </summary>
        public TallComponents.PDF.Bitmap ImageValue { get; set; }

        /// <summary>
        /// A push button whose appearance draws a JPEG image XObject is an image field; the JPEG is its value.
        /// </summary>
        internal static byte[] AppearanceJpeg(PdfDictionary dict)
        {
            var widget = Document.Resolve(dict.Elements.GetArray("/Kids")?.Elements.FirstOrDefault()) as PdfDictionary ?? dict;
            return FindJpeg(Document.Resolve(widget.Elements.GetDictionary("/AP")?.Elements["/N"]) as PdfDictionary);
        }

        private static byte[] FindJpeg(PdfDictionary xObject)
        {
            if (xObject?.Elements.GetName("/Subtype") == "/Image")
                return xObject.Elements.GetName("/Filter") == "/DCTDecode" ? xObject.Stream?.Value : null;
            foreach (var item in xObject?.Elements.GetDictionary("/Resources")?.Elements.GetDictionary("/XObject")?.Elements.Values ?? Enumerable.Empty<PdfItem>())
                if (FindJpeg(Document.Resolve(item) as PdfDictionary) is byte[] jpeg)
                    return jpeg;
            return null;
        }
    }

    public class BarcodeField : ValueField
    {
        public Barcodes.Properties.BarcodeProperties Properties { get; set; }
        public TallComponents.PDF.Shapes.Barcodes.TextLocation TextLocation { get; set; }
    }
}
