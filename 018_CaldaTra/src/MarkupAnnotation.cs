/*
 * Serializes the shared markup fields under camelCase JSON names; the creation date is kept as
 * text and opacity as a double.
 */
using Newtonsoft.Json;

namespace CaldaTra;

/// <summary>
/// Fields shared by every markup annotation.
/// </summary>
public record MarkupAnnotation : BaseAnnotation
{
    [JsonProperty("author")] public string Author { get; set; }
    [JsonProperty("contents")] public string Contents { get; set; }
    [JsonProperty("subject")] public string Subject { get; set; }
    [JsonProperty("text")] public string Text { get; set; }
    [JsonProperty("creationDate")] public string CreationDate { get; set; }
    [JsonProperty("opacity")] public double Opacity { get; set; }
    /// <summary>
    /// Links to a popup by ID, while PopupAnnotation carries a MarkupID in the other direction.
    /// </summary>
    [JsonProperty("popupID")] public string PopupID { get; set; }
    [JsonProperty("inReplyToID")] public string InReplyToID { get; set; }
    [JsonProperty("replyIDs")] public ValueBasedEqualityList<string> ReplyIDs { get; set; }
}
