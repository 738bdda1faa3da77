using System;
using System.Collections.Immutable;
using System.Linq;
using Newtonsoft.Json;
namespace CaldaTra;
/// <summary>
/// LineAnnotation(s), and PolylineAnnotation(s) are ‘Open’ shape annotation types
/// </summary>
public abstract record OpenShapeAnnotation : GeometricAnnotation
{
    protected override Type EqualityContract => typeof(OpenShapeAnnotation);

    /// <summary>
    /// When "endStyle" is absent from the JSON, the property keeps 0, which is Unknown; the same
    /// holds for StartStyle.
    /// </summary>
    [JsonProperty("endStyle")]
    [JsonConverter(typeof(CaldaTra.Serialization.LowerCaseFirstLetterEnumConverter))]
    
    public OpenShapeAnnotation.OpenShapeAnnotationTypes.LineEndStyle EndStyle { get; set; }
    [JsonProperty("startStyle")]
    [JsonConverter(typeof(CaldaTra.Serialization.LowerCaseFirstLetterEnumConverter))]
    
    public OpenShapeAnnotation.OpenShapeAnnotationTypes.LineEndStyle StartStyle { get; set; }
    /// <summary>
    /// FreeTextAnnotation also refers to this enum by its full nested path, so moving or renaming
    /// it breaks that file.
    /// </summary>
    public static class OpenShapeAnnotationTypes
    {
        public enum LineEndStyle
        {
            /// <summary>
            /// Unknown is the zero default for unset values, while None = 6 is the explicit "no
            /// line ending". Keep the numbers fixed.
            /// </summary>
            Unknown = 0,
            // A square filled with the annotation’s interior color, if any
            Square = 1,
            // A circle filled with the annotation’s interior color, if any.
            Circle = 2,
            // A diamond shape filled with the annotation’s interior color, if any.
            Diamond = 3,
            // Two short lines meeting in an acute angle to form an open arrowhead.
            OpenArrow = 4,
            // Two short lines meeting in an acute angle as in the OpenArrow feature.
            ClosedArrow = 5,
            // No line ending.
            None = 6,
            // A short line at the endpoint perpendicular to the line itself.
            Butt = 7,
            // Two short lines in the reverse direction from OpenArrow.
            ReverseOpenArrow = 8,
            // A triangle filled with the annotation’s interior color, if any.
            ReverseClosedArrow = 9,
            // A short line at the endpoint at approximately 30 degrees clockwise from perpendicular to the line itself.
            Slash = 10,
        }
    }
}
