namespace CaldaTra;

/// <summary>
/// Provides visibility over changes in state in a native document
/// </summary>
public interface IDocumentWithHistory<DocumentDataSpecific>
{
    /// <summary>
    /// Returns a snapshot of the implementation-specific state, which callers can compare to see
    /// what changed.
    /// </summary>
    DocumentDataSpecific GetData();
}

/// <summary>
/// Provides ability to undo/redo changes made to a document
/// </summary>
public interface INativeXfaHistory
{
    void Clear();
    /// <summary>
    /// Returns false when there is nothing to undo or the step could not be applied.
    /// </summary>
    bool Undo();
    bool Redo();

    /// <summary>
    /// Check this before Undo or Redo so menu items can be enabled or disabled without changing any
    /// state.
    /// </summary>
    bool CanUndo();
    bool CanRedo();

    // simple to get the id of the current state just so we don't record the same state repeatedly
    int GetStateId();
}
