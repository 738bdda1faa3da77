/*
 * Defines the JSON-serialized shape model, in which BaseShape carries placement, z-order, clip and
 * widget id, ContentShape adds paint settings, and the concrete shapes add a path, freehand paths,
 * image data, a link URL or text styling. In the derived classes, Equals(object) first calls the
 * base class's Equals(object) and then its own typed Equals, so shapes match only when every level
 * agrees and the other object is of the same type. Hit testing uses the translated bounding
 * rectangle, except for FreeHandShape, which tests its SVG paths.
 */
using System.Drawing;
using Newtonsoft.Json;
using System;
using System.Linq;
using Serilog;
using Newtonsoft.Json.Converters;

namespace CaldaTra
{
    public class ArcShape : ContentShape
    {
        [JsonProperty("path")]
        public string? Path {get;set;}

        public bool Equals(ArcShape? other)
        {
            if (other == null) return false;
            return base.Equals(other) && Path == other.Path;
        }

        public override bool Equals(object? obj)
        {
            // If obj is not an ArcShape, the as-cast yields null and the typed Equals returns
            // false.
            return base.Equals(obj) && Equals(obj as ArcShape);
        }

        public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), Path);
    }

    public abstract class BaseShape : IEquatable<BaseShape>
    {
        /// <summary>
        /// Position comes only from the translation, so a shape with no Transformation reports
        /// (0,0).
        /// </summary>
        public Position Position() => new Position(Transformation?.TranslateX ?? 0, Transformation?.TranslateY ?? 0);

        [JsonProperty("uid")]
        public string? UID { get; set; }

        [JsonProperty("dimensions")]
        public Dimensions? Dimensions { get; set; }

        [JsonProperty("transformation")]
        public TwoDTransformation? Transformation { get; set; }

        [JsonProperty("zIndex")]
        public int? ZIndex { get; set; }

        /// <summary>
        /// Include makes a null clip serialize as "clip": null instead of being omitted.
        /// </summary>
        [JsonProperty("clip", NullValueHandling = NullValueHandling.Include)]
        public ShapeClip? Clip { get; set; }

        /// <summary>
        /// Read-only and serialized, so the JSON names the runtime class, for example "TextShape".
        /// </summary>
        [JsonProperty("shapeType")]
        public string ShapeType => GetType().Name;

        [JsonProperty("widgetID")]
        public string? WidgetID { get; set; }

        /// <summary>
        /// Requires Transformation and Dimensions to be set. Only the translation and size are
        /// used, so with translate (10,20) and size 100x50 the rectangle spans x 10 to 110 and y 20
        /// to 70.
        /// </summary>
        public virtual bool ContainsPoint(Position point)
        {
            var rect = new RectangleF
            {
                X = Transformation!.TranslateX,
                Y = Transformation.TranslateY,
                Width = (float)Dimensions!.Width,
                Height = (float)Dimensions.Height
            };

            // RectangleF.Contains includes the left and top edges but excludes the right and
            // bottom ones, so (110,30) is outside the example rectangle.
            return rect.Contains(point.GetPointF());
        }

        public bool Equals(BaseShape? other)
        {
            if (other == null) return false;

            // Clip is a record, so == compares its four values rather than references. The ! on
            // Dimensions and Transformation means this shape's values must be non-null.
            return UID == other.UID &&
                   Position().Equals(other.Position()) &&
                   Dimensions!.Equals(other.Dimensions) &&
                   Transformation!.Equals(other.Transformation) &&
                   ZIndex == other.ZIndex &&
                   Clip == other.Clip;
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as BaseShape);
        }

        public override int GetHashCode() =>
        HashCode.Combine(UID, Position(), Dimensions, Transformation, ZIndex, Clip);
    }

    public abstract class ContentShape : BaseShape
    {
        [JsonProperty("brush")]
        public BrushBase? Brush { get; set; }

        [JsonProperty("pen")]
        public DrawPen? Pen { get; set; }

        [JsonProperty("fillRule")]
        public string? FillRule { get; set; }

        [JsonProperty("blendmode")]
        [JsonConverter(typeof(StringEnumConverter))]
        public BlendMode BlendMode { get; set; }

        [JsonProperty("embeddedFontId")]
        public string? EmbeddedFontId { get; set; }

        public bool Equals(ContentShape? other)
        {
            if (other == null) return false;

            // Using the static Equals lets two null brushes match, and Pen uses DrawPen's value
            // operator. BlendMode and EmbeddedFontId are not compared here.
            return Equals(Brush, other.Brush) &&
                   Pen == other.Pen &&
                   FillRule == other.FillRule;
        }

        public override bool Equals(object? obj)
        {
            return base.Equals(obj) && Equals(obj as ContentShape);
        }

        public override int GetHashCode()
        {
            var x = new HashCode();
            return HashCode.Combine(base.GetHashCode(), Brush, Pen, FillRule, x.ToHashCode());
        }
    }

    /// <summary>
    /// Value type whose equality and hash cover color, width and opacity, which is what
    /// ContentShape's pen comparison depends on.
    /// </summary>
    public struct DrawPen : IEquatable<DrawPen>
    {
        [JsonProperty("color")]
        public string? Color { get; set; }

        [JsonProperty("width")]
        public float Width { get; set; }

        [JsonProperty("opacity")]
        public float Opacity { get; set; }

        public readonly bool Equals(DrawPen other)
        {
            // Floats are compared exactly, so widths 1.0 and 1.0000001 count as different pens.
            return Color == other.Color && Width == other.Width && Opacity == other.Opacity;
        }

        public override readonly bool Equals(object? obj)
        {
            return obj is DrawPen other && Equals(other);
        }

        public override readonly int GetHashCode() =>
            HashCode.Combine(Color, Width, Opacity);

        public static bool operator ==(DrawPen left, DrawPen right) => left.Equals(right);

        public static bool operator !=(DrawPen left, DrawPen right) => !(left == right);
    }

    public class FreeHandShape : ContentShape
    {
        [JsonProperty("paths")]
        public string[] Paths { get; set; }

        public override bool ContainsPoint(Position point)
        {
            // Removes the translation so the point is in the same coordinates as the stored paths
            // before SvgPath tests them.
            var offsetPoint = point;
            offsetPoint.X -= Transformation!.TranslateX;
            offsetPoint.Y -= Transformation.TranslateY;

            // Returns on the first path that contains the point. An empty Paths array yields
            // false.
            foreach (var path in Paths)
            {
                try
                {
                    if (SvgPath.ContainsPoint(path, offsetPoint))
                        return true;
                }
                catch (FormatException e)
                {
                    // A path that fails to parse is logged and skipped, so the remaining paths are
                    // still tested.
                    Log.Error(e.Message);
                }
            }

            return false;
        }

        public bool Equals(FreeHandShape? other)
        {
            if (other == null) return false;
            // SequenceEqual is order-sensitive, so the same paths in a different order do not
            // match.
            return base.Equals(other) && Paths.SequenceEqual(other.Paths);
        }

        public override bool Equals(object? obj)
        {
            return base.Equals(obj) && Equals(obj as FreeHandShape);
        }

        public override int GetHashCode()
        {
            var x = new HashCode();

            // Hashes the paths in order, which keeps the hash consistent with the order-sensitive
            // equality above.
            foreach (var item in Paths)
            {
                x.Add(item);
            }

            return HashCode.Combine(base.GetHashCode(), x.ToHashCode());
        }
    }

    public class ImageShape : ContentShape
    {
        [JsonProperty("rawData")]
        public string? RawData { get; set; }

        public bool Equals(ImageShape? other)
        {
            if (other == null) return false;
            // Only RawData is compared here. Placement and paint are checked through base.Equals
            // in the object overload.
            return this.RawData == other.RawData;
        }

        public override bool Equals(object? obj)
        {
            return base.Equals(obj) && Equals(obj as ImageShape);
        }

        public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), RawData);
    }

    public class LinkShape : BaseShape
    {
        [JsonProperty("url")]
        public string? URL;

        public bool Equals(LinkShape? other)
        {
            if (other == null) return false;
            return this.URL == other.URL;
        }

        public override bool Equals(object? obj)
        {
            return base.Equals(obj) && Equals(obj as LinkShape);
        }

        public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), URL);
    }

    /// <summary>
    /// As a record it gets value equality, which is what the Clip comparison in BaseShape relies
    /// on.
    /// </summary>
    public record ShapeClip
    {
        [JsonProperty("x")]
        public double X { get; set; }

        [JsonProperty("y")]
        public double Y { get; set; }

        [JsonProperty("width")]
        public double Width { get; set; }

        [JsonProperty("height")]
        public double Height { get; set; }
    }

    public class TextShape : ContentShape
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("fontFamily")]
        public string? FontFamily { get; set; }

        [JsonProperty("fontSize")]
        public double FontSize { get; set; }

        [JsonProperty("bold")]
        public bool Bold { get; set; }

        [JsonProperty("italic")]
        public bool Italic { get; set; }

        [JsonProperty("underline")]
        public bool Underline { get; set; }

        [JsonProperty("baselineY")]
        public float BaselineY { get; set; }

        [JsonProperty("characterSpacing")]
        public float CharacterSpacing { get; set; }

        [JsonProperty("wordSpacing")]
        public float WordSpacing { get; set; }

        [JsonProperty("marginTop")]
        public float MarginTop { get; set; }

        [JsonProperty("marginBottom")]
        public float MarginBottom { get; set; }

        [JsonProperty("marginLeft")]
        public float MarginLeft { get; set; }

        [JsonProperty("marginRight")]
        public float MarginRight { get; set; }

        public bool Equals(TextShape? other)
        {
            if (other == null) return false;
            // Brush, pen and placement are left to the base classes. All numeric styling values
            // are compared exactly.
            return Text == other.Text && FontFamily == other.FontFamily &&
            FontSize == other.FontSize && Bold == other.Bold &&
            Italic == other.Italic && Underline == other.Underline &&
            BaselineY == other.BaselineY && CharacterSpacing == other.CharacterSpacing &&
            WordSpacing == other.WordSpacing && MarginBottom == other.MarginBottom &&
            MarginTop == other.MarginTop && MarginLeft == other.MarginLeft && MarginRight == other.MarginRight;
        }

        public override bool Equals(object? obj)
        {
            return base.Equals(obj) && Equals(obj as TextShape);
        }

        public override int GetHashCode()
        {
            // HashCode.Combine accepts at most eight values, so the first eight are combined into
            // one hash that then joins the remaining six.
            return HashCode.Combine(HashCode.Combine(base.GetHashCode(), Text, FontFamily, FontSize, Bold, Italic, Underline, BaselineY),
            CharacterSpacing, WordSpacing, MarginTop, MarginBottom, MarginLeft, MarginRight);
        }
    }
}
