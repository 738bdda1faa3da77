using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra;

/// <summary>
/// A link: where it leads is a URI or launch path, or a page index.
/// </summary>
public record LinkAnnotation : BaseAnnotation
{
    public LinkAnnotation() { }
    public LinkAnnotation(NavigationType navigationType, string destination)
    {
        NavigationType = navigationType;
        Destination = destination;
    }
    public LinkAnnotation(NavigationType navigationType, int pageIndex)
    {
        NavigationType = navigationType;
        PageIndex = pageIndex;
    }

    [JsonProperty("navigationType")]
    [JsonConverter(typeof(StringEnumConverter))]
    public NavigationType NavigationType { get; set; }
    [JsonProperty("destination")] public string Destination { get; set; }
    [JsonProperty("pageIndex")] public int? PageIndex { get; set; }
}
