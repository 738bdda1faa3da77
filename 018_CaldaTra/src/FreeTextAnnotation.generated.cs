using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Immutable;
using System.Xml.Serialization;
namespace CaldaTra;
public record FreeTextAnnotation : MarkupAnnotation
{
    /// <summary>
    /// Equality requires both sides to be FreeTextAnnotation, so matching values in another
    /// annotation type never compare equal.
    /// </summary>
    protected override Type EqualityContract => typeof(FreeTextAnnotation);

    [JsonProperty("fontSize")]
    public double FontSize { get; set; }
    [JsonProperty("fontName")]
    public string FontName { get; set; }
    [JsonProperty("interiorColor")]
    public string InteriorColor { get; set; }
    [JsonProperty("orientation")]
    [JsonConverter(typeof(StringEnumConverter))]
    public BaseVisualSettings.OrientationType Orientation { get; set; }
    /// <summary>
    /// This attribute binds to TextColor below; the doc comment between them does not detach it.
    /// </summary>
    [JsonProperty("textColor")]

    /// <summary>
    /// For freetext annotations, the color label refers to the color of text of the annotation.
    /// </summary>
    public string TextColor { get; set; }
    [JsonProperty("textAlignment")]
    public int TextAlignment { get; set; }
    [JsonProperty("characterSpacing")]
    public double CharacterSpacing { get; set; }
    [JsonProperty("wordSpacing")]
    public double WordSpacing { get; set; }
    [JsonProperty("lineSpacing")]
    public double LineSpacing { get; set; }
    [JsonProperty("intent")]
    public string Intent { get; set; }
    [JsonProperty("calloutLine")]
    public ValueBasedEqualityList<Position> CalloutLine { get; set; }
    [JsonProperty("endStyle")]
    [JsonConverter(typeof(CaldaTra.Serialization.LowerCaseFirstLetterEnumConverter))]
    public OpenShapeAnnotation.OpenShapeAnnotationTypes.LineEndStyle EndStyle { get; set; }
    [JsonProperty("rectDifference")]

    /// <summary>
    /// This value indicates the differences between the annotation’s Rect value, and the visible text of the annotation’s Rect, this compensates for the effect of the wide border.
    /// </summary>
    public ValueBasedEqualityList<double> RectDifference { get; set; }
}
