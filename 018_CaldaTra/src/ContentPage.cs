/*
 * Describes document content as JSON: a list of pages, each with its index, orientation, and
 * integer width and height, plus three collections of added widgets, shapes and annotations.
 * PageOrientation reuses BaseVisualSettings.OrientationType and travels as its EnumMember string.
 * Pages starts out as an empty list on a newly built DocumentContent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra
{
    public class PageBase
    {
        [JsonProperty("pageIndex")]
        public int PageIndex { get; set; }
        [JsonProperty("pageOrientation")]
        [JsonConverter(typeof(StringEnumConverter))]
        public BaseVisualSettings.OrientationType PageOrientation { get; set; }
        [JsonProperty("width")]
        public int Width { get; set; }
        [JsonProperty("height")]
        public int Height { get; set; }
    }

    public class ContentPage: PageBase
    {
        [JsonProperty("widgets")]
        public ChangeCollections.GenericAdditions<BaseWidget> Widgets { get; set; }
        [JsonProperty("shapes")]
        public ChangeCollections.GenericAdditions<BaseShape> Shapes { get; set; }
        [JsonProperty("annotations")]
        public ChangeCollections.GenericAdditions<BaseAnnotation> Annotations { get; set; }
    }

    public class DocumentContent
    {
        [JsonProperty("pages")]
        public IList<ContentPage> Pages { get; set; } = new List<ContentPage>();
    }
}
