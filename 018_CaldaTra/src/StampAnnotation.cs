/*
 * Stamp markup with a name and an appearance chosen from a fixed set, sent as the enum member's
 * name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra;

public record StampAnnotation : MarkupAnnotation
{
    public static class StampAnnotationTypes
    {
        /// <summary>
        /// Nested in a static class, so code writes StampAnnotationTypes.Appearance.
        /// </summary>
        public enum Appearance
        {
            Approved, AsIs, Completed, Confidential, Departmental, Draft, Experimental, Expired, Final,
            ForComment, ForPublicRelease, NotApproved, NotForPublicRelease, Sold, TopSecret, Void, Unknown
        }
    }

    [JsonProperty("name")] public string Name { get; set; }

    [JsonProperty("appearance")]
    [JsonConverter(typeof(StringEnumConverter))]
    public StampAnnotationTypes.Appearance Appearance { get; set; }
}
