using Newtonsoft.Json;
using System;
using System.Collections.Immutable;
using System.Xml.Serialization;
namespace CaldaTra;
/// <summary>
/// The ‘Geometric’ annotation type is the hypernym for ‘Open’ and ‘Closed’ shape annotation type.
/// </summary>
public abstract record GeometricAnnotation : MarkupAnnotation
{
    protected override Type EqualityContract => typeof(GeometricAnnotation);

    /// <summary>
    /// A public field, not a property; Json.NET still maps it through the attribute and record
    /// equality includes it.
    /// </summary>
    [JsonProperty("interiorColor")]

    /// <summary>
    /// For ‘Open’ and ‘Closed’ shape annotation types, the color of area inside the BorderPath.
    /// </summary>
    public string InteriorColor;
}
