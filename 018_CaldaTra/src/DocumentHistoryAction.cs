/*
 * Four actions on document history: update, undo, redo and reset.
 */
namespace CaldaTra;

public enum DocumentHistoryAction
{
    Update,
    Undo,
    Redo,
    Reset
}
