/*
 * Width and height pair used for annotation sizes, serialized in lowercase.
 */
using Newtonsoft.Json;

namespace CaldaTra;

public record Dimensions
{
    [JsonProperty("width")]
    public double Width { get; set; }
    [JsonProperty("height")]
    public double Height { get; set; }
}
