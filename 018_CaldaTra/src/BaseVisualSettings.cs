/*
 * Describes an element's visual styling (scrolling, border, font and text, colours, edges, caption
 * and paragraph margins, emphasis) as a JSON object with camelCase keys, read and written through
 * Newtonsoft.Json. Every enum property carries StringEnumConverter, so each enum value travels as
 * the string in its EnumMember attribute, not as a number. Equals, GetHashCode and the two
 * operators give value semantics over one shared set of fields. VScrollPolicy, HScrollPolicy and
 * PageOrientation are serialized but play no part in equality or hashing.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace CaldaTra
{
    public class BaseVisualSettings: IEquatable<BaseVisualSettings>
    {
        /// <summary>
        /// Written in JSON as "On", "Off" or "Auto", taken from the EnumMember values of
        /// ScrollPolicy.
        /// </summary>
        [JsonProperty("vScrollPolicy")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ScrollPolicy VScrollPolicy { get; set; }
        [JsonProperty("hScrollPolicy")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ScrollPolicy HScrollPolicy { get; set; }
        [JsonProperty("borderStyle")]
        [JsonConverter(typeof(StringEnumConverter))]
        public BorderType BorderStyle { get; set; }
        [JsonProperty("borderWidth")]
        public double BorderWidth { get; set; }
        [JsonProperty("fontSize")]
        public double FontSize { get; set; }
        [JsonProperty("lineHeight")]
        public double LineHeight { get; set; }
        [JsonProperty("fontFamily")]
        public string FontFamily { get; set; }
        [JsonProperty("textColor")]
        public string TextColor { get; set; }
        [JsonProperty("textAlignment")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TextAlignmentType TextAlignment { get; set; }
        [JsonProperty("orientation")]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrientationType Orientation { get; set; }
        /// <summary>
        /// Serialized alongside Orientation but left out of Equals and GetHashCode, so two
        /// instances that differ only here compare equal.
        /// </summary>
        [JsonProperty("pageOrientation")]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrientationType PageOrientation { get; set; }

        [JsonProperty("backgroundColor")]
        public string BackgroundColor { get; set; }
        [JsonProperty("borderColor")]
        public string BorderColor { get; set; }
        /// <summary>
        /// The four edges are compared with Edge's own == operator and hashed with Edge's
        /// GetHashCode.
        /// </summary>
        [JsonProperty("topEdge")]
        public Edge TopEdge { get; set; }
        [JsonProperty("rightEdge")]
        public Edge RightEdge { get; set; }
        [JsonProperty("bottomEdge")]
        public Edge BottomEdge { get; set; }
        [JsonProperty("leftEdge")]
        public Edge LeftEdge { get; set; }
        [JsonProperty("underline")]
        public bool Underline { get; set; }

        [JsonProperty("captionMarginLeft")]
        public double CaptionMarginLeft { get; set; }
        [JsonProperty("captionMarginRight")]
        public double CaptionMarginRight { get; set; }
        [JsonProperty("captionVAlign")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CaptionVAlignType CaptionVAlign { get; set; }
        [JsonProperty("paraMarginLeft")]
        public double ParaMarginLeft { get; set; }
        [JsonProperty("paraMarginRight")]
        public double ParaMarginRight { get; set; }
        [JsonProperty("bold")]
        public bool Bold { get; set; }
        [JsonProperty("italic")]
        public bool Italic { get; set; }

        /// <summary>
        /// Compares 22 properties one by one and stops at the first mismatch. Strings compare by
        /// ordinal value, and two null strings count as equal. A null argument gives false.
        /// </summary>
        public bool Equals(BaseVisualSettings other)
        {
            if (other is null)
            {
                return false;
            }

            // Doubles are compared exactly with ==, so 1.0 and 1.0000001 differ, and a NaN in any
            // double field makes Equals false even against the same instance.
            return BorderStyle == other.BorderStyle
                && BorderWidth == other.BorderWidth
                && FontSize == other.FontSize
                && LineHeight == other.LineHeight
                && FontFamily == other.FontFamily
                && TextColor == other.TextColor
                && TextAlignment == other.TextAlignment
                && BackgroundColor == other.BackgroundColor
                && BorderColor == other.BorderColor
                && Orientation == other.Orientation
                && BottomEdge == other.BottomEdge
                && TopEdge == other.TopEdge
                && LeftEdge == other.LeftEdge
                && RightEdge == other.RightEdge
                && Underline == other.Underline
                && CaptionMarginLeft == other.CaptionMarginLeft
                && CaptionMarginRight == other.CaptionMarginRight
                && CaptionVAlign == other.CaptionVAlign
                && ParaMarginLeft == other.ParaMarginLeft
                && ParaMarginRight == other.ParaMarginRight
                && Bold == other.Bold
                && Italic == other.Italic;
        }

        /// <summary>
        /// Hashes the same 22 fields that Equals compares, so instances that Equals treats as equal
        /// always get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // C# nests a tuple of more than seven elements through ValueTuple's TRest slot, and
            // that still hashes every element. Listing RightEdge before TopEdge only changes the
            // hash value, not its agreement with Equals.
            return (
                BorderStyle,
                BorderWidth,
                FontSize,
                LineHeight,
                FontFamily,
                TextColor,
                TextAlignment,
                BackgroundColor,
                BorderColor,
                Orientation,
                BottomEdge,
                RightEdge,
                TopEdge,
                LeftEdge,
                Underline,
                CaptionMarginLeft,
                CaptionMarginRight,
                CaptionVAlign,
                ParaMarginLeft,
                ParaMarginRight,
                Bold,
                Italic
            ).GetHashCode();
        }

        /// <summary>
        /// The as-cast yields null for any other type, and the typed Equals turns that null into
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as BaseVisualSettings);
        }

        /// <summary>
        /// Both null gives true, and only left null gives false.
        /// </summary>
        public static bool operator ==(BaseVisualSettings left, BaseVisualSettings right)
        {
            if (left is null)
            {
                return right is null;
            }
            // Left is known to be non-null here, and a null right is handled by Equals returning
            // false.
            return left.Equals(right);
        }

        public static bool operator !=(BaseVisualSettings left, BaseVisualSettings right)
        {
            return !(left == right);
        }

        public enum ScrollPolicy
        {
            [EnumMember(Value = "On")]
            On,
            [EnumMember(Value = "Off")]
            Off,
            [EnumMember(Value = "Auto")]
            Auto
        }

        /// <summary>
        /// The "circle" members are separate JSON values ("solidcircle" and so on), each paired
        /// with one of the four plain styles.
        /// </summary>
        public enum BorderType
        {
            [EnumMember(Value = "solid")]
            Solid,
            [EnumMember(Value = "dashed")]
            Dashed,
            [EnumMember(Value = "inset")]
            Inset,
            [EnumMember(Value = "outset")]
            Outset,
            [EnumMember(Value = "solidcircle")]
            SolidCircle,
            [EnumMember(Value = "dashedcircle")]
            DashedCircle,
            [EnumMember(Value = "insetcircle")]
            InsetCircle,
            [EnumMember(Value = "outsetcircle")]
            OutsetCircle,
            [EnumMember(Value = "underline")]
            Underline
        }

        public enum TextAlignmentType
        {
            [EnumMember(Value = "left")]
            Left,
            [EnumMember(Value = "center")]
            Center,
            [EnumMember(Value = "right")]
            Right,
        }

        /// <summary>
        /// Used both for Orientation and for PageOrientation, here and in PageBase; JSON carries
        /// "rotation0" through "rotation270".
        /// </summary>
        public enum OrientationType
        {
            [EnumMember(Value = "rotation0")]
            Rotation0,
            [EnumMember(Value = "rotation90")]
            Rotation90,
            [EnumMember(Value = "rotation180")]
            Rotation180,
            [EnumMember(Value = "rotation270")]
            Rotation270,
        }
        public enum CaptionVAlignType
        {
            [EnumMember(Value = "top")]
            Top,
            [EnumMember(Value = "middle")]
            Middle,
            [EnumMember(Value = "bottom")]
            Bottom
        }
    }
}
