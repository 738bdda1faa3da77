using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CaldaTra.Engine;

/// <summary>
/// The engine's wire frame; messages travel inside Payload.
/// </summary>
public sealed class Envelope
{
    /// <summary>
    /// Defaults to "xfa-engine" unless a sender sets it.
    /// </summary>
    [JsonProperty("channel")] public string Channel { get; set; } = "xfa-engine";
    [JsonProperty("type")] public string Type { get; set; } = null!;
    [JsonProperty("payload")] public JToken? Payload { get; set; }
}
