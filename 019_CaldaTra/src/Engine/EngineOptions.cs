/*
 * Holds engine settings bound from JSON under fixed camel-case keys; unset values default to
 * Information logging, Both embedded font delivery and allowing documents to be opened by file
 * path.
 */
using Newtonsoft.Json;
using CaldaTra.Server;

namespace CaldaTra.Engine;

public sealed class EngineOptions
{
    [JsonProperty("fontsDirectory")] public string? FontsDirectory { get; set; }
    [JsonProperty("fontsOutputDirectory")] public string? FontsOutputDirectory { get; set; }
    [JsonProperty("fontsBaseUrl")] public string? FontsBaseUrl { get; set; }

    [JsonProperty("logDirectory")] public string? LogDirectory { get; set; }
    [JsonProperty("blockedAttachmentExtensions")] public string[]? BlockedAttachmentExtensions { get; set; }
    [JsonProperty("logLevel")] public string LogLevel { get; set; } = "Information";
    /// <summary>
    /// Read and written as the enum member's name, not its number.
    /// </summary>
    [JsonProperty("embeddedFontDelivery"), JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))] public EmbeddedFontDelivery EmbeddedFontDelivery { get; set; } = EmbeddedFontDelivery.Both;
    [JsonProperty("allowFilePathOpen")] public bool AllowFilePathOpen { get; set; } = true;
}
