/*
 * Per-page comparison result: flags for a page that was added or removed, widget and annotation
 * changes that include updates, and shape changes limited to additions and removals.
 */
using CaldaTra;
using Newtonsoft.Json;

namespace ChangeCollections;

/// <summary>
/// The changes of one page between two document contents.
/// </summary>
public class DifferencePage : PageBase
{
    [JsonProperty("isAdded")]
    public bool IsAdded { get; set; }
    [JsonProperty("isRemoved")]
    public bool IsRemoved { get; set; }
    [JsonProperty("widgets")]
    public GenericChangesWithUpdates<BaseWidget> Widgets { get; set; }
    [JsonProperty("shapes")]
    public GenericChanges<BaseShape> Shapes { get; set; }
    [JsonProperty("annotations")]
    public GenericChangesWithUpdates<BaseAnnotation> Annotations { get; set; }
}
