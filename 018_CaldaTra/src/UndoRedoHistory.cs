using Serilog;

namespace CaldaTra;

public class DocumentHistoryChangedEventArgs<DocumentDataSpecific> : EventArgs
{
    /// <summary>
    /// State defaults to null, so listeners must allow for it, though every call in DocumentHistory
    /// passes one.
    /// </summary>
    public DocumentHistoryChangedEventArgs(DocumentHistoryAction action, DocumentData<DocumentDataSpecific> state = null)
    {
        this.Action = action;
        this.State = state;
    }
    
    public DocumentHistoryAction Action { get; private set; }
    
    public DocumentData<DocumentDataSpecific> State { get; private set; }
}

/*
* Create a simple Undo / Redo History object using the Memento Pattern for the drawboard widget
*/
public class DocumentData<DocumentDataSpecific>
{   
    public DocumentDataSpecific DataSpecific { get; private set; }
    public int StateId { get; private set; } = 0;

    public DocumentData(DocumentDataSpecific documentDataSpecific, int stateID)
    {
        this.DataSpecific = documentDataSpecific;
        this.StateId      = stateID;
    }
}

/// <summary>
/// The current state sits outside both stacks, and each stack runs oldest to newest. Undo plus redo
/// states never exceed maxUndos.
/// </summary>
public class DocumentHistory<DocumentDataSpecific> : INativeXfaHistory where DocumentDataSpecific : class
{
    public event EventHandler<DocumentHistoryChangedEventArgs<DocumentDataSpecific>> DocumentHistoryChanged;

    public const int defaultStateId = 0;

    private IDocumentWithHistory<DocumentDataSpecific> document;
    private readonly LinkedList<DocumentData<DocumentDataSpecific>> undoState = new();
    private readonly LinkedList<DocumentData<DocumentDataSpecific>> redoState = new();

    private DocumentData<DocumentDataSpecific> originalState;
    private DocumentData<DocumentDataSpecific> currentState;

    /// <summary>
    /// At the cap the oldest undo state is dropped. After 16 changes from the original, undo holds
    /// states 1 to 15, and state 0 is reachable only by Reset.
    /// </summary>
    private const int maxUndos = 15;
    /// <summary>
    /// This only grows, so ids are never reused. With states 0, 1 and 2, undo back to 1 and then
    /// make a change: the new state gets id 3, not 2.
    /// </summary>
    private int largestStateId;

    // Constructor
    public DocumentHistory(IDocumentWithHistory<DocumentDataSpecific> document, DocumentDataSpecific data = null)
    {
        this.document = document;
        // Without data, the document's own data becomes the original state, with id 0.
        this.originalState = new DocumentData<DocumentDataSpecific>(data is null ? document.GetData() : data, defaultStateId);
        this.currentState  = this.originalState;
        this.largestStateId = this.currentState.StateId;
    }

    private DocumentHistoryChangedEventArgs<DocumentDataSpecific>
        CreateEventArgs(DocumentHistoryAction action, DocumentData<DocumentDataSpecific> data = null)
    {
        return new DocumentHistoryChangedEventArgs<DocumentDataSpecific>(action, data);
    }

    private void AddStateToUndo(DocumentData<DocumentDataSpecific> data)
    {
        Log.Information("Add New Undo State");
        // Check if we are at the max # of undo states allowed and delete if so
        if (this.undoState.Count >= maxUndos)
        {
            // Remove the first item in the Undo stack
            this.undoState.RemoveFirst();
        }

        // Add the state being passed in to the LAST item in the Undo stack
        this.undoState.AddLast(data);

        // Since we are adding a new Undo State we need to
        // clear the Redo stack
        this.redoState.Clear();

        Log.Information("Undo Count: {UndoCount} Redo count: {RedoCount}", this.undoState.Count, this.redoState.Count);
    }

    // Called whenever the document is changed, to store the changed document
    public void OnDocumentChanged()
    {
        // Keep track of the Undo state
        this.AddStateToUndo(this.currentState);

        // The pre-increment gives the new state an id above every earlier one, including ids
        // discarded from redo.
        this.currentState = new DocumentData<DocumentDataSpecific>(this.document.GetData(), ++this.largestStateId);
        DocumentHistoryChanged?.Invoke(this, this.CreateEventArgs(DocumentHistoryAction.Update, this.currentState));
    }
    
    
    // Clears out the two Undo and Redo state lists
    public void Clear()
    {
        // Reset and ResetTo both set currentState before calling this, so the original becomes the
        // state they chose.
        Log.Information("Undo/Redo History Cleared");
        this.undoState.Clear();
        this.redoState.Clear();
        
        // Make the current state the original state, as Reset() does
        this.originalState = this.currentState;
    }

    // Sets the current state to the second to last state (if there has been changes)
    // and adds what was the current state to the RedoState list
    public bool Undo()
    {
        Log.Information("Undo Started");
        var success = false;
        
        if (this.undoState.Count > 0)
        {
            // Check if the current state is null, we do NOT want to populate
            // the Redo thread with a null object
            if (this.currentState is not null)
            {
                // Add the state that is being replaced with the
                // state BEFORE it, to the Redo thread
                this.redoState.AddLast(this.currentState);
            }

            // Replace the current state with the state before it
            this.currentState = this.undoState.Last.Value;

            // Remove the state from the Undo list.
            this.undoState.RemoveLast();
            
            success = true;
        }

        // Listeners are notified only when a state was actually taken from the undo stack.
        if (success)
        {
            DocumentHistoryChanged?.Invoke(this, this.CreateEventArgs(DocumentHistoryAction.Undo, this.currentState));
            Log.Information("Undo Count: {UndoCount} Redo count: {RedoCount}", this.undoState.Count, this.redoState.Count);

            Log.Information("Undo Complete");
        }
        
        return success;
    }

    // Sets the current state back to the last state that had Undo called on it before,
    // and removes it from the RedoState list
    public bool Redo()
    {
        if (this.redoState.Count > 0)
        {
            Log.Information("Redo Started");

            // Add the state being replaced by the last item in the redo stack to the undo stack
            if (this.currentState is not null)
            {
                // No cap check is needed here: each redo state came off the undo stack through
                // Undo, and their combined count stays within maxUndos.
                this.undoState.AddLast(this.currentState);
            }

            // Make the last item on the redo stack the current state
            this.currentState = this.redoState.Last.Value;

            // Remove the last state from the Redo stack
            this.redoState.RemoveLast();

            DocumentHistoryChanged?.Invoke(this, this.CreateEventArgs(DocumentHistoryAction.Redo, this.currentState));
            Log.Information("Undo Count: {UndoCount} Redo count: {RedoCount}", this.undoState.Count, this.redoState.Count);

            Log.Information("Redo Complete");
            return true;
        }
        
        return false;
    }

    // Determine if an Undo can be performed
    public bool CanUndo()
    {
       return this.undoState.Count > 0;
    }

    // Determine if a Redo can be performed
    public bool CanRedo()
    {
        return this.redoState.Count > 0;
    }

    // Resets the app back to the original state
    public void Reset()
    {
        if (this.originalState is not null)
        {
            // Must precede Clear, which copies currentState into originalState.
            this.currentState = this.originalState;
            this.Clear();
            
            // Reports Reset, while ResetTo reports Update.
            DocumentHistoryChanged?.Invoke(this, this.CreateEventArgs(DocumentHistoryAction.Reset, this.originalState));
        }
        
    }

    // As Reset, but uses the provided state data instead of the current state
    public void ResetTo(DocumentDataSpecific data)
    {
        // The new state gets a fresh id and, through Clear, becomes the new original.
        this.currentState   = new DocumentData<DocumentDataSpecific>(data, ++this.largestStateId);
        
        this.Clear();

        DocumentHistoryChanged?.Invoke(this, this.CreateEventArgs(DocumentHistoryAction.Update, this.currentState));
    }

    public DocumentData<DocumentDataSpecific> OriginalState => this.originalState;
    public DocumentData<DocumentDataSpecific> CurrentState => this.currentState;

    /// <summary>
    /// Undo and redo restore the stored state object, so an earlier id comes back with it.
    /// </summary>
    public int GetStateId() { return currentState.StateId; }
}
