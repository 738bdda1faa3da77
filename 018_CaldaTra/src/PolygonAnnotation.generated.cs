using Newtonsoft.Json;
using System;
using System.Collections.Immutable;
using System.Xml.Serialization;
namespace CaldaTra;
/// <summary>
/// A ‘Closed’ shape PolygonAnnotation object must contain at least three Position(s) to form the vertices of the Geometric shape
/// </summary>
public record PolygonAnnotation : ClosedShapeAnnotation
{
    protected override Type EqualityContract => typeof(PolygonAnnotation);

    /// <summary>
    /// The three-position minimum is not checked here; a shorter or null list is kept as read.
    /// </summary>
    [JsonProperty("vertices")]
    public ValueBasedEqualityList<Position> Vertices { get; set; }
}
