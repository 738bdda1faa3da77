/*
 * Works out a timer's due time and period by starting from the caller's defaults and replacing
 * each one with a configuration value when it is present.
 */
namespace AppDataStorage
{
    public class TimerOptions
    {
        public TimerOptions(string timerName, 
                            int dueTimeInSeconds,
                            int periodInSeconds,
                            JsonFile configurationFile)
        {
            this.DueTimeInSeconds = dueTimeInSeconds;
            this.PeriodInSeconds = periodInSeconds;

            // Passing null skips the lookups and keeps both defaults.
            if (configurationFile != null)
            {
                // For timerName "sync" the path is
                // "system_tray_application.sync.duetime_in_seconds"; if only this key exists, the
                // period keeps its default.
                int? _dueTimeInSeconds = configurationFile.GetIntegerValue("system_tray_application." +
                                                                           timerName + ".duetime_in_seconds");
                if (_dueTimeInSeconds != null)
                {
                    this.DueTimeInSeconds = (int)_dueTimeInSeconds;
                }

                int? _periodInSeconds = configurationFile.GetIntegerValue("system_tray_application." +
                                                                          timerName + ".period_in_seconds");
                if (_periodInSeconds != null)
                {
                    this.PeriodInSeconds = (int)_periodInSeconds;
                }
            }
        }

        public int DueTimeInSeconds { get; private set; }
        public int PeriodInSeconds { get; private set; }
    }
}
