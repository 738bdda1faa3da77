/*
 * Markup fields plus a name sent under 'name'.
 */
using Newtonsoft.Json;

namespace CaldaTra;

public record UnknownMarkup : MarkupAnnotation
{
    [JsonProperty("name")] public string Name { get; set; }
}
