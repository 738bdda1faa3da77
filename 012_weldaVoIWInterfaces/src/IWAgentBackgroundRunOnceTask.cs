/*
 * Adds a settable delay, counted in seconds, to a background task.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWAgentBackgroundRunOnceTask : IWAgentBackgroundTask
    {
        int DelayInSeconds { get; set; }
    }
}
