/*
 * Adds an updated list, empty by default, to the added and removed lists.
 */
using Newtonsoft.Json;

namespace ChangeCollections;

public class GenericChangesWithUpdates<T> : GenericChanges<T>
{
    [JsonProperty("updated")]
    public IList<T> Updated { get; set; } = new List<T>();
}
