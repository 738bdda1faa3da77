using Newtonsoft.Json;
using System;
using System.Collections.Immutable;
using System.Xml.Serialization;
namespace CaldaTra;
/// <summary>
/// An ‘Open’ shape PolylineAnnotation object must contain at least two Position(s) to form the vertices of the Geometric shape
/// </summary>
public record PolylineAnnotation : OpenShapeAnnotation
{
    protected override Type EqualityContract => typeof(PolylineAnnotation);

    /// <summary>
    /// The two-position minimum is not checked here; a shorter or null list is kept as read.
    /// </summary>
    [JsonProperty("vertices")]
    public ValueBasedEqualityList<Position> Vertices { get; set; }
}
