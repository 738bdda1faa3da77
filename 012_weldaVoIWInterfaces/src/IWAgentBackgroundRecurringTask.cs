/*
 * Adds a settable recurrence in seconds and a read-only ShouldContinue flag to a background task.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWAgentBackgroundRecurringTask : IWAgentBackgroundTask
    {
        int RecurrenceInSeconds { get; set; }
        bool ShouldContinue { get;}
    }
}
