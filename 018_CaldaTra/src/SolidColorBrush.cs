/*
 * Single-color brush; its color travels as a string under 'color'.
 */
using Newtonsoft.Json;

namespace CaldaTra;

public record SolidColorBrush : BrushBase
{
    public override BrushBaseBrushType BrushType => BrushBaseBrushType.SolidBrush;

    [JsonProperty("color")]
    public string Color { get; set; }
}
