using Newtonsoft.Json;

namespace ChangeCollections;

/// <summary>
/// Items present on one side of a comparison; a full page content lists everything here.
/// </summary>
public class GenericAdditions<T>
{
    [JsonProperty("added")]
    public IList<T> Added { get; set; } = new List<T>();
}
