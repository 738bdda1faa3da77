/*
 * Extends the added items with a removed list; both start empty.
 */
using Newtonsoft.Json;

namespace ChangeCollections;

public class GenericChanges<T> : GenericAdditions<T>
{
    [JsonProperty("removed")]
    public IList<T> Removed { get; set; } = new List<T>();
}
