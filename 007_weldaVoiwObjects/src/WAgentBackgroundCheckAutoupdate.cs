/*
 * Recurring background task whose Execute builds a command from IWLink.Dummy with the verb
 * WUpdaterRxCmd and one message parameter, then starts it. The recurrence defaults to 900 seconds
 * and can be changed through the public setter.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  public class WAgentBackgroundCheckAutoupdate : IWAgentBackgroundRecurringTask
  {
    private const int DEFAULT_INTERVAL_SECONDS = 900; //15 mins. iAgent autoupdater should handle checking server for changes itself

    public WAgentBackgroundCheckAutoupdate()
    {
      RecurrenceInSeconds = DEFAULT_INTERVAL_SECONDS;
    }

    public int RecurrenceInSeconds { get; set; }
    public string Name { get; private set; } = "check autoupdate";
    /// <summary>
    /// Nothing in this class sets this to false, so the task keeps recurring.
    /// </summary>
    public bool ShouldContinue { get; private set; } = true;

    public void Execute()
    {
      IWLink.Dummy.AppendVerb("WUpdaterRxCmd").AppendParam("message:check_update_interval").Start();
    }
  }
}
