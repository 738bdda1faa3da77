/*
 * Ink markup: each stroke is a list of positions.
 */
using Newtonsoft.Json;

namespace CaldaTra;

public record InkAnnotation : MarkupAnnotation
{
    [JsonProperty("strokes")] public ValueBasedEqualityList<ValueBasedEqualityList<Position>> Strokes { get; set; }
}
