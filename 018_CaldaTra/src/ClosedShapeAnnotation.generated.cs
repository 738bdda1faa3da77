using System;
using System.Collections.Immutable;
using Newtonsoft.Json;
namespace CaldaTra;
/// <summary>
/// The ‘Closed’ shape annotation types are bounded by a shape consisting only of an outline. PolygonAnnotation(s), and SquareCircleAnnotation(s) are ‘Closed’ annotation types.
/// </summary>
public abstract record ClosedShapeAnnotation : GeometricAnnotation
{
    protected override Type EqualityContract => typeof(ClosedShapeAnnotation);

    [JsonProperty("borderEffect")]
    [JsonConverter(typeof(CaldaTra.Serialization.LowerCaseFirstLetterEnumConverter))]
    
    public ClosedShapeAnnotation.ClosedShapeAnnotationTypes.BorderEffect BorderEffect { get; set; }
    /// <summary>
    /// Stored independently of BorderEffect; nothing here links the intensity to whether the effect
    /// is Cloudy.
    /// </summary>
    [JsonProperty("borderEffectIntensity")]
    public int BorderEffectIntensity { get; set; }
    public static class ClosedShapeAnnotationTypes
    {
        public enum BorderEffect
        {
            /// <summary>
            /// Must stay 0 so an unset value means no effect.
            /// </summary>
            NoEffect = 0,
            /// <summary>
            /// A solid color untouched by the border effect shall be replaced by a &#39;cloudy&#39; border form.
            /// </summary>
            Cloudy = 1,
        }
    }
}
