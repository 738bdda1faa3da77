using System;
using System.Collections.Generic;
using CaldaTra;


namespace CaldaTra
{
    /// <summary>
    /// Payload for DocumentHistoryChanged; Content is the snapshot content the listener should show
    /// after the action, and is null only when a caller passes none.
    /// </summary>
    public class DocumentHistoryChangedEventArgs : EventArgs
    {
        public DocumentHistoryChangedEventArgs(DocumentHistoryAction action, DocumentContent content = null)
        {
            Action = action;
            Content = content;
        }

        public DocumentHistoryAction Action { get; private set; }
        public DocumentContent Content { get; private set; }
    }

    /// <summary>
    /// One snapshot: the bytes from IDocumentWithHistory.SaveState, used to restore with LoadState,
    /// plus the content sent to listeners.
    /// </summary>
    public class DocumentState
    {
        public DocumentState(byte[] binaryState, DocumentContent content)
        {
            BinaryState = binaryState;
            Content = content;
        }

        public byte[] BinaryState { get; private set; }
        public DocumentContent Content { get; private set; }
    }

    /// <summary>
    /// Stores a history of changes to a document which can be used for undo/redo.
    /// </summary>
    public class DocumentHistory : INativeXfaHistory
    {
        /// <summary>
        /// Both lists act as stacks with the newest entry at the Last end; currentState is never
        /// held in either list, so the three together form one linear timeline.
        /// </summary>
        private readonly LinkedList<DocumentState> undoState = new LinkedList<DocumentState>();
        private readonly LinkedList<DocumentState> redoState = new LinkedList<DocumentState>();
        private IDocumentWithHistory document;
        private DocumentState originalState;
        private DocumentState currentState;
        /// <summary>
        /// Caps only the undo list: the 16th snapshot pushed evicts the oldest. Redo pushes bypass
        /// this cap, so undoState can briefly exceed it until the next change.
        /// </summary>
        private const int maxUndos = 15;
        private PendingUpdate pendingUpdate = new PendingUpdate();

        /// <summary>
        /// Constructs a new document history with the supplied document as the starting point.
        /// </summary>
        /// <param name="document"></param>
        public DocumentHistory(IDocumentWithHistory document, DocumentState state = null)
        {
            this.document = document;
            // When no state is passed, the document is snapshotted now, so it must already be
            // loaded. Reset always returns to this snapshot, even after older undo entries have
            // been evicted.
            originalState = state == null
                ? new DocumentState(document.SaveState(), document.GetContent())
                : state;
            currentState = originalState;
        }

        /// <summary>
        /// Adds a state to the Undo stack.
        /// </summary>
        /// <param name="state">The state to be added to the stack.</param>
        private void AddStateToUndo(DocumentState state)
        {
            Logger.Log(Logger.LogLevel.info, "Add New Undo State");
            if (undoState.Count >= maxUndos)
            {
                undoState.RemoveFirst();
            }
            undoState.AddLast(state);

            // Adding a new state to the undo stack also clears the redo stack.
            redoState.Clear();
            Logger.Log(Logger.LogLevel.info, $"Undo Count: {undoState.Count} Redo count: {redoState.Count}");
        }

        /// <summary>
        /// Updates the history from a change to the document.
        /// </summary>
        public void OnDocumentChanged()
        {
            // Ensure the current state is level with the document
            AddStateToUndo(currentState);
            // Order matters: the previous state is pushed first, then the document is captured as
            // it stands after the edit.
            currentState = new DocumentState(document.SaveState(), document.GetContent());
            DocumentHistoryChanged?.Invoke(this, new DocumentHistoryChangedEventArgs(DocumentHistoryAction.Update, currentState.Content));
        }

        #region INativeXFAHistory
        public event EventHandler<DocumentHistoryChangedEventArgs> DocumentHistoryChanged;

        /// <summary>
        /// Clear the undo/redo history.
        /// </summary>
        public void Clear()
        {
            Logger.Log(Logger.LogLevel.info, "Undo/Redo History Cleared");
            // Clear leaves currentState and the document untouched; only the lists and the pending
            // update are dropped.
            pendingUpdate.Reset();
            undoState.Clear();
            redoState.Clear();
        }

        /// <summary>
        /// Tells the document so undo the last change.
        /// </summary>
        /// <returns>True if the document should undo.</returns>
        public bool Undo()
        {
            Logger.Log(Logger.LogLevel.info, "Undo Started");
            bool undo = false;
            // A pending update takes priority: it is discarded without touching either stack or
            // reloading the document, and the method still reports that an undo happened.
            if (pendingUpdate.HasUpdate())
            {
                pendingUpdate.Reset();
                undo = true;
            }
            else if (undoState.Count > 0)
            {
                // We need to keep the current state at the top of the undo stack, so we must put it in the redo stack
                if (currentState != null)
                {
                    redoState.AddLast(currentState);
                }

                // The snapshot must be read before RemoveLast, because after removal Last refers
                // to an older entry or is null.
                currentState = undoState.Last.Value;
                document.LoadState(undoState.Last.Value.BinaryState);
                undoState.RemoveLast();
                undo = true;
            }
            // This event is raised even when nothing was undone, so listeners receive Undo with
            // the unchanged content.
            DocumentHistoryChanged?.Invoke(this, new DocumentHistoryChangedEventArgs(DocumentHistoryAction.Undo, currentState.Content));
            Logger.Log(Logger.LogLevel.info, $"Undo Count: {undoState.Count} Redo count: {redoState.Count}");
            Logger.Log(Logger.LogLevel.info, "Undo Complete");
            return undo;
        }

        /// <summary>
        /// Tells the document so Redo the last change which has been undone.
        /// </summary>
        /// <returns>True if the document should redo.</returns>
        public bool Redo()
        {
            if (redoState.Count > 0)
            {
                Logger.Log(Logger.LogLevel.info, "Redo Started");
                // Keep the current state at the top of the undo stack
                if (currentState != null)
                {
                    undoState.AddLast(currentState);
                }
                currentState = redoState.Last.Value;
                document.LoadState(redoState.Last.Value.BinaryState);
                redoState.RemoveLast();
                DocumentHistoryChanged?.Invoke(this, new DocumentHistoryChangedEventArgs(DocumentHistoryAction.Redo, currentState.Content));
                Logger.Log(Logger.LogLevel.info, $"Undo Count: {undoState.Count} Redo count: {redoState.Count}");
                Logger.Log(Logger.LogLevel.info, "Redo Complete");
                return true;
            }
            return false;
        }

        /// <summary>
        /// True if there is a change which can be undone.
        /// </summary>
        /// <returns>True if the document has history which can be undone.</returns>
        public bool CanUndo()
        {
            return undoState.Count > 0 || pendingUpdate.HasUpdate();
        }

        /// <summary>
        /// True if there is a change which has been undone and can be redone.
        /// </summary>
        /// <returns>True if the document has history which can be redone.</returns>
        public bool CanRedo()
        {
            return redoState.Count > 0;
        }

        /// <summary>
        /// Reset the history so no changes can be undone or redone.
        /// </summary>
        public void Reset()
        {
            // The constructor always sets originalState, so this check only matters if that field
            // is cleared elsewhere.
            if (originalState != null)
            {
                currentState = originalState;
                document.LoadState(originalState.BinaryState);
                // Clear runs after LoadState so that the lists are emptied only once the original
                // snapshot has been applied.
                Clear();
                DocumentHistoryChanged?.Invoke(this, new DocumentHistoryChangedEventArgs(DocumentHistoryAction.Reset, originalState.Content));
            }
        }

        /// <summary>
        /// Retrieves the pending update if any.
        /// </summary>
        /// <returns>The pending update.</returns>
        public PendingUpdate PendingUpdate()
        {
            return pendingUpdate;
        }
        #endregion
    }
}
