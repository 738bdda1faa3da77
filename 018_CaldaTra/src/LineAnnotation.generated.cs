using Newtonsoft.Json;
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Xml.Serialization;
namespace CaldaTra;
/// <summary>
/// A Line annotation
/// </summary>
public record LineAnnotation : OpenShapeAnnotation
{
    protected override Type EqualityContract => typeof(LineAnnotation);

    [JsonProperty("start")]
    public System.Nullable<Position> Start { get; set; }
    [JsonProperty("end")]
    public System.Nullable<Position> End { get; set; }
    /// <summary>
    /// This attribute binds to LineWidth below, past the doc comment.
    /// </summary>
    [JsonProperty("lineWidth")]

    /// <summary>
    /// Line width of borderpath.
    /// </summary>
    public double LineWidth { get; set; }
    [JsonProperty("hasCaption")]

    /// <summary>
    /// A flag specifying whether to display an LineAnnotation caption.
    /// </summary>
    public bool HasCaption { get; set; }
    /// <summary>
    /// When absent from the JSON, LeaderLine and LeaderLineExtension stay 0.
    /// </summary>
    [JsonProperty("leaderLine")]

    /// <summary>
    /// The length of leader line extending from each endpoint of the LineAnnotation perpendicular to the LineAnnotation itself.
    /// </summary>
    public double LeaderLine { get; set; }
    [JsonProperty("leaderLineExtension")]

    /// <summary>
    /// The length of a leader line extension that goes from the endpoint and ends.
    /// </summary>
    public double LeaderLineExtension { get; set; }
}
