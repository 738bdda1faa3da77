/*
 * Holds at most one deferred update and raises PendingUpdateFinished when it completes.
 * OnNewUpdate stores a copy of each pending update. When a later update arrives with a different
 * name, the stored one is raised first. FinishUpdate raises and clears whatever is stored, and
 * Reset drops it silently.
 */
using TallComponents.PDF.Forms.Widgets;

namespace CaldaTra;

public class PendingUpdateFinishedEventArgs : EventArgs
{
    public PendingUpdateFinishedEventArgs(UpdateParamaters updateParameters)
    {
        UpdateParameters = updateParameters;
    }

    public UpdateParamaters UpdateParameters { get; private set; }
}

public class PendingUpdate
{
    private UpdateParamaters? pendingUpdate;

    public event EventHandler<PendingUpdateFinishedEventArgs>? PendingUpdateFinished;

    public void FinishUpdate()
    {
        if (pendingUpdate != null)
        {
            // The event is raised before Reset so that handlers receive the stored parameters.
            // Clearing afterwards means each stored update is raised only once.
            PendingUpdateFinished?.Invoke(this, new PendingUpdateFinishedEventArgs(pendingUpdate));

            Reset();
        }
    }

    public void Reset()
    {
        pendingUpdate = null;
    }

    public bool HasUpdate()
    {
        return pendingUpdate != null;
    }

    public void OnNewUpdate(UpdateParamaters updateParameters)
    {
        //isn't the same set of parameters
        if (pendingUpdate != null && pendingUpdate.Name != updateParameters.Name)
        {
            FinishUpdate();
        }
        // A non-pending update clears any stored update with the same name without raising the
        // event.
        if (!updateParameters.IsPending)
        {
            Reset();
        }
        else
        {
            // The update is stored as a copy with IsPending false, so handlers get a settled
            // value. A later pending update with the same name simply overwrites it.
            pendingUpdate = new UpdateParamaters()
            {
                EventType = updateParameters.EventType,
                IsPending = false,
                Name = updateParameters.Name,
                Value = updateParameters.Value
            };
        }
    }
}
