/*
 * Popup annotation: whether it is open and its markup's ID.
 */
using Newtonsoft.Json;

namespace CaldaTra;

public record PopupAnnotation : BaseAnnotation
{
    [JsonProperty("open")] public bool Open { get; set; }
    [JsonProperty("markupID")] public string MarkupID { get; set; }
}
