using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra;

/// <summary>
/// The fill of a content shape; the brush type tells the client which kind it is.
/// </summary>
public abstract record BrushBase
{
    [JsonProperty("brushType")]
    [JsonConverter(typeof(StringEnumConverter))]
    public abstract BrushBaseBrushType BrushType { get; }

    [JsonProperty("opacity")]
    public float Opacity { get; set; }
}
