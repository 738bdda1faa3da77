using System.Runtime.CompilerServices;
using TallComponents.PDF.Annotations.Widgets;

namespace CaldaTra;

/// <summary>
/// Stable, GC-based identities for widget instances.
///
/// Two layers keep a widget the same across updates. The first attaches an id to the
/// live <see cref="Widget"/> object; the ConditionalWeakTable keeps ids alive exactly as
/// long as their widget, so reclamation is by GC and no holder identity is ever stored.
///
/// A bare holder-identity map cannot do this by itself: a removed and a freshly drawn
/// widget are separate client objects even when their identity (name, value, split) is
/// unchanged, and the repaint emits the new one. The second layer covers that case.
/// <see cref="IdOf"/> falls back to the logical key's id only when the previous
/// holder is no longer in the document, and keys under a stable per-page sequence so an
/// unchanged repaint yields the same ids in the same order.
/// </summary>
internal sealed class WidgetIdentities
{
    /// <summary>A sweep runs once this many new ids have been assigned since the last one.</summary>
    private const int SweepEvery = 1024;

    /// <summary>
    /// Decides whether a widget that last held a key's id still counts as present; a holder that
    /// fails it gives up its id to a new widget with the same key.
    /// </summary>
    private readonly Func<Widget, bool> _inDocument;

    /// <summary>
    /// Values are boxed because ConditionalWeakTable only accepts reference-type values.
    /// </summary>
    private readonly ConditionalWeakTable<Widget, StrongBox<int>> _ids = new();

    /// <summary>Weak reverse index from an id to its widget.</summary>
    private readonly Dictionary<int, WeakReference<Widget>> _widgets = new();

    /// <summary>
    /// Maps a logical key to the id most recently returned or restored for it; later calls
    /// overwrite, so the newest holder wins.
    /// </summary>
    private readonly Dictionary<string, int> _idsByKey = new();

    /// <summary>
    /// Ids start at 1, because the first one comes from pre-incrementing zero. Reused ids do not
    /// advance this counter, so they never bring a sweep closer.
    /// </summary>
    private int _last;
    private int _lastSweep;

    public WidgetIdentities(Func<Widget, bool> inDocument) => _inDocument = inDocument;

    /// <summary>
    /// Stable per-page sequence keyed by logical identity, not object. An ordinal per
    /// repeated key makes every key on the page unique.
    /// </summary>
    public sealed class PageKeys(int pageIndex)
    {
        private readonly string _page = pageIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
        private readonly Dictionary<string, int> _seen = new();

        public string Next(BaseWidget widget)
        {
            // The ordinal depends on call order, so widgets must be visited in the same order on
            // every pass. Otherwise duplicates swap ids. Two "Price" widgets on page 2 give
            // "2|Price#0" and "2|Price#1".
            var base_ = KeyOf(widget);
            _seen.TryGetValue(base_, out var ordinal);
            _seen[base_] = ordinal + 1;
            return $"{_page}|{base_}#{ordinal.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
        }
    }

    /// <summary>
    /// Radio buttons in a group share a name, so their value separates them: "Color" with value
    /// "Red" becomes "Color::Red". The invariant culture keeps the split height's text the same on
    /// every server.
    /// </summary>
    public static string KeyOf(BaseWidget widget)
    {
        var key = widget.Name;

        if (widget is RadioButtonWidget rb) key += "::" + rb.Value;

        if (widget.SplitStartHeight is { } split)
            key += "::split=" + split.ToString(System.Globalization.CultureInfo.InvariantCulture);

        return key;
    }

    public int IdOf(Widget widget, string key)
    {
        if (!_ids.TryGetValue(widget, out var box))
        {
            // If the key's previous holder is still in the document, a duplicate gets a fresh id
            // instead of sharing one.
            var logicalId = PreviousHolderHasLeft(key, out var previousId)
                ? previousId
                : ++_last;

            box = new StrongBox<int>(logicalId);
            _ids.Add(widget, box);
            _widgets[box.Value] = new WeakReference<Widget>(widget);

            // Bounded cleanup of entries whose widgets have been collected.
            if (_last - _lastSweep >= SweepEvery)
                Sweep();
        }

        // Also set for known widgets, so a widget whose key changed carries its existing id under
        // the new key.
        _idsByKey[key] = box.Value;
        return box.Value;
    }

    /// <summary>
    /// Repopulates the logical-key index from the uids stored in a reloaded document,
    /// using the same per-page keys, so a later pass reuses those ids instead of
    /// assigning every widget a fresh one.
    /// </summary>
    public void RestoreKeys(DocumentContent content)
    {
        // Only the key index is reset; ids already attached to live widgets stay.
        _idsByKey.Clear();

        foreach (var page in content.Pages)
        {
            var keys = new PageKeys(page.PageIndex);

            // A null widget list counts as empty. The keys line up with a render pass only if that
            // pass visits pages and widgets in the same order.
            foreach (var widget in page.Widgets?.Added ?? [])
            {
                _idsByKey[keys.Next(widget)] = widget.Uid;
                _last = Math.Max(_last, widget.Uid);
            }
        }

        // Restored ids do not count toward the next sweep.
        _lastSweep = _last;
    }

    public Widget? Find(int id) =>
        _widgets.TryGetValue(id, out var w) && w.TryGetTarget(out var widget)
            ? widget
            : null;

    /// <summary>
    /// Ids restart at 1 and every widget seen earlier is treated as new.
    /// </summary>
    public void Clear()
    {
        _ids.Clear();
        _widgets.Clear();
        _idsByKey.Clear();
        _last = 0;
        _lastSweep = 0;
    }

    /// <summary>
    /// Returns the logical key's id only when the key is known and the widget holding that
    /// id is gone or no longer in the document.
    /// </summary>
    private bool PreviousHolderHasLeft(string key, out int id) =>
        _idsByKey.TryGetValue(key, out id) &&
        (!_widgets.TryGetValue(id, out var weak) ||
            !weak.TryGetTarget(out var previous) ||
            !_inDocument(previous));

    /// <summary>
    /// Drops entries whose widgets have been collected; logical keys follow their ids out.
    /// The weak table drops dead widgets on its own.
    /// </summary>
    private void Sweep()
    {
        // Set before sweeping, so the next sweep waits for another SweepEvery new ids.
        _lastSweep = _last;

        // The list is built before anything is removed, because changing a Dictionary while
        // enumerating it throws.
        foreach (var dead in _widgets
            .Where(static entry => !entry.Value.TryGetTarget(out _))
            .Select(static entry => entry.Key)
            .ToList())
            _widgets.Remove(dead);

        // Also drops keys restored by RestoreKeys whose id no live widget has claimed yet.
        foreach (var gone in _idsByKey
            .Where(entry => !_widgets.ContainsKey(entry.Value))
            .Select(static entry => entry.Key)
            .ToList())
            _idsByKey.Remove(gone);
    }
}
