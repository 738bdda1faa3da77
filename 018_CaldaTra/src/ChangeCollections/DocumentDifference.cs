using Newtonsoft.Json;

namespace ChangeCollections;

public class DocumentDifference
{
    [JsonProperty("pages")]
    public IList<DifferencePage> Pages { get; set; } = new List<DifferencePage>();

    /// <summary>
    /// True when no page was added or removed and no widget, shape or annotation changed.
    /// </summary>
    public bool IsEmpty() => Pages.All(page => !page.IsAdded && !page.IsRemoved
        && IsEmpty(page.Widgets) && IsEmpty(page.Shapes) && IsEmpty(page.Annotations));

    private static bool IsEmpty<T>(GenericChanges<T> changes) => changes == null
        || (changes.Added.Count == 0 && changes.Removed.Count == 0
            && (changes is not GenericChangesWithUpdates<T> withUpdates || withUpdates.Updated.Count == 0));
}
