// Stand-in for TallComponents PDFKit.NET: annotations and form widgets. Widgets read their rectangle
// from the PDFsharp annotation dictionary and draw their appearance from their field's value; other
// annotations are plain objects kept on their page.
using PdfSharp.Pdf;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Transforms;

namespace TallComponents.PDF.Annotations
{
    public enum UserState { Normal, Checked, Unchecked, Rollover, Down }

    public abstract class Annotation
    {
        internal PdfDictionary Dictionary;
        public double Left { get; set; }
        public double Bottom { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Top => Bottom + Height;
        public double Right => Left + Width;
        public bool Print { get; set; } = true;
        public bool Locked { get; set; }
        public bool NoRotate { get; set; }
        public DeviceColor BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public double BorderWidth { get; set; } = 1;
        public bool Invisible { get; set; }
        public bool Hidden { get; set; }
        public string Name { get; set; }
        public Page Page { get; internal set; }

        public virtual ShapeCollection CreateShapes() => new ShapeCollection(Width, Height);
        /// <summary>
        /// The state argument is ignored in this stub, so every state gets the normal appearance,
        /// where PDFKit draws the appearance for the given state.
        /// </summary>
        public ShapeCollection CreateShapes(UserState state) => CreateShapes();

        public virtual void Flatten(ShapeCollection target)
        {
            var shapes = CreateShapes();
            shapes.Transform = new TranslateTransform(Left, Bottom);
            target.Add(shapes);
        }

        internal void ReadRect(PdfDictionary dict)
        {
            var rect = dict.Elements.GetRectangle("/Rect");
            Left = Math.Min(rect.X1, rect.X2);
            Bottom = Math.Min(rect.Y1, rect.Y2);
            Width = Math.Abs(rect.X2 - rect.X1);
            Height = Math.Abs(rect.Y2 - rect.Y1);
            int flags = dict.Elements.GetInteger("/F");
            Invisible = (flags & 1) != 0;
            Hidden = (flags & 2) != 0;
            Print = (flags & 4) != 0 || !dict.Elements.ContainsKey("/F");
        }
    }

    public class Link : Annotation
    {
        public Actions.ActionCollection MouseUpActions { get; } = new Actions.ActionCollection();
    }
}

namespace TallComponents.PDF.Annotations.CustomAnnotations
{
    public class CustomAnnotation : Annotation { }
}

namespace TallComponents.PDF.Annotations.Widgets
{
    using TallComponents.PDF.Annotations;
    using TallComponents.PDF.Fonts;

    public enum CheckMarkAppearance { Check, Circle, Cross, Diamond, Square, Star }

    public enum CaptionVAlign { Top, Middle, Bottom }

    public class WidgetXfaInfo : FieldXfaInfo
    {
        public bool CaptionBold { get; set; }
        public bool CaptionItalic { get; set; }
        public bool CaptionUnderline { get; set; }
        public double CaptionMarginLeft { get; set; }
        public double CaptionMarginRight { get; set; }
        public CaptionVAlign CaptionVAlign { get; set; }
        public double ParaMarginLeft { get; set; }
        public double ParaMarginRight { get; set; }
    }

    public class Widget : Annotation
    {
        public Field Field { get; internal set; }
        public double FontSize { get; set; } = 12;
        public Font Font { get; set; } = Font.Helvetica;
        public DeviceColor TextColor { get; set; }
        public DeviceColor BackgroundColor { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public Orientation Orientation { get; set; }
        public WidgetXfaInfo XfaInfo { get; set; }
        public double XfaSplitStartHeight { get; set; }
        public Transform Transform { get; set; }

        /// <summary>
        /// The normal appearance drawn from the field's value: the text of a text or choice field
        /// in the widget's font and size, the image of an image field, a cross in a checked box, a
        /// dot in a chosen radio button, a button's caption.
        /// </summary>
        public override ShapeCollection CreateShapes()
        {
            var shapes = base.CreateShapes();
            var ink = TextColor ?? RgbColor.Black;
            var on = Dictionary?.Elements.GetName("/AS") is { } state && state != "/Off";
            var text = Field switch
            {
                PasswordField or CheckBoxField or RadioButtonField => null,
                ListBoxField list => string.Join(", ", list.ListBoxValue.Select(o => o.DisplayName)),
                DropDownListField choice => choice.Options.FirstOrDefault(o => o.ExportName == choice.Value)?.DisplayName ?? choice.Value,
                ValueField value => value.Value,
                _ => (this as PushButtonWidget)?.Label,
            };
            if (Field is ImageField { ImageValue: not null } image)
                shapes.Add(new ImageShape { Data = image.ImageValue.Data, Width = Width, Height = Height });
            else if (Field is CheckBoxField && on)
            {
                // A checked box always gets a cross, and a chosen radio button a dot, whatever
                // CheckMarkAppearance says; PDFKit draws the chosen mark.
                shapes.Add(new LineShape { StartX = 2, StartY = 2, EndX = Width - 2, EndY = Height - 2, Pen = new Pen(ink) });
                shapes.Add(new LineShape { StartX = 2, StartY = Height - 2, EndX = Width - 2, EndY = 2, Pen = new Pen(ink) });
            }
            else if (Field is RadioButtonField && on)
                shapes.Add(new EllipseShape { CenterX = Width / 2, CenterY = Height / 2, RadiusX = Width / 4, RadiusY = Height / 4, Brush = new SolidBrush(ink) });
            else if (!string.IsNullOrEmpty(text))
            {
                var shape = new TextShape { Text = text, Font = Font, FontSize = FontSize, Brush = new SolidBrush(ink) };
                shape.X = HorizontalAlignment switch
                {
                    HorizontalAlignment.Center => (Width - shape.MeasuredWidth) / 2,
                    HorizontalAlignment.Right => Width - 2 - shape.MeasuredWidth,
                    _ => 2,
                };
                shape.Y = (Height - shape.MeasuredHeight) / 2;
                shapes.Add(shape);
            }
            return shapes;
        }

        internal static Widget FromDictionary(Field field, PdfDictionary dict, Page page)
        {
            Widget widget = field switch
            {
                RadioButtonField => new RadioButtonWidget(),
                CheckBoxField => new CheckBoxWidget(),
                PushButtonField => new PushButtonWidget(),
                SignatureField => new SignatureWidget(),
                _ => new Widget()
            };
            widget.Dictionary = dict;
            widget.Field = field;
            widget.Page = page;
            widget.ReadRect(dict);
            if ((dict.Elements.GetString("/DA") is { Length: > 0 } ownDa ? ownDa : field.Dictionary?.Elements.GetString("/DA")) is { Length: > 0 } da)
            {
                var parts = da.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                int tf = Array.IndexOf(parts, "Tf");
                if (tf >= 1 && double.TryParse(parts[tf - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var size) && size > 0)
                    widget.FontSize = size;
                if (tf >= 2 && page?.Document?.FormFont(parts[tf - 2]) is Font font)
                    widget.Font = font;
            }
            widget.HorizontalAlignment = (HorizontalAlignment)Math.Clamp(dict.Elements.GetInteger("/Q"), 0, 2);
            if (widget is RadioButtonWidget radio)
            {
                var onName = dict.Elements.GetDictionary("/AP")?.Elements.GetDictionary("/N")?.Elements.Keys.FirstOrDefault(k => k != "/Off");
                radio.Option = new RadioButtonOption { ExportName = onName?.TrimStart('/') ?? "", Widget = radio };
            }
            if (widget is PushButtonWidget button)
                button.Label = dict.Elements.GetDictionary("/MK")?.Elements.GetString("/CA");
            return widget;
        }
    }

    public class CheckBoxWidget : Widget
    {
        public CheckMarkAppearance CheckMarkAppearance { get; set; }
    }

    public class RadioButtonWidget : Widget
    {
        public RadioButtonOption Option { get; internal set; }
        public CheckMarkAppearance CheckMarkAppearance { get; set; } = CheckMarkAppearance.Circle;
    }

    public class PushButtonWidget : Widget
    {
        public string Label { get; set; }
    }

    public class SignatureWidget : Widget { }
}
