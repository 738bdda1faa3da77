/*
 * Adds a discover notification on a timer once the program has been in use for at least two days
 * and workflows report not started. The constructor reads timer options from the configuration
 * file and starts the timer right away. Each timer tick runs AddNotification, which works out the
 * days since first run from a configuration value, or else from a registry value. Every tick
 * builds the same text and type, so the Id is the same each time and Notifications.Add keeps only
 * the first one.
 */
using System;
using System.Threading;
using AppDataStorage;
using Microsoft.Win32;

namespace NotificationsManager
{
  public class DiscoverNotificationCreator
  {
    private Notifications notifications;
    private WorkflowsManager.Workflows workflows;
    private AppDataStorage.JsonFile configurationFile;
    private Timer notificationTimer;

    public DiscoverNotificationCreator(Notifications notifications,
      WorkflowsManager.Workflows workflows,
      AppDataStorage.JsonFile configurationFile)
    {
      this.notifications = notifications;
      this.workflows = workflows;
      this.configurationFile = configurationFile;

      TimerOptions timerOptions = GetNotificationTimerOptions();
      SetNotificationTimer(timerOptions);
    }

    public void Dispose()
    {
      if (notificationTimer != null)
      {
        notificationTimer.Dispose();
      }
    }

    private TimerOptions GetNotificationTimerOptions()
    {
      // 15 * 60 = 900 seconds, used as both the first delay and the repeat interval unless the
      // configuration file sets its own values.
      int defaultPeriodInSeconds = 15 * 60;
      return new TimerOptions("discover_notification_timer", defaultPeriodInSeconds, defaultPeriodInSeconds,
        configurationFile);
    }

    private void SetNotificationTimer(TimerOptions timerOptions)
    {
      // Timer callbacks run on thread-pool threads, so AddNotification can run at the same time as
      // other creators' callbacks; Notifications.Add takes a lock around the shared list.
      notificationTimer = new Timer(AddNotification, null, timerOptions.DueTimeInSeconds * 1000,
        timerOptions.PeriodInSeconds * 1000);
    }

    private void AddNotification(object timerObject)
    {
      int notificationDaysThreshold = 2;
      // GetDaysSinceFirstRun returns -1 when the age is unknown, which is below the threshold of
      // 2, so no notification is added.
      if (!workflows.Started() && GetDaysSinceFirstRun() >= notificationDaysThreshold)
      {
        var notification = new Notification(Properties.NotificationManager.DiscoverNotification,
                                            NotificationType.Discover);
        notifications.Add(notification);
      }
    }

    private int GetDaysSinceFirstRun()
    {
      // -1 means unknown; it is also the value returned when neither source gives a date.
      int datesSinceFirstrun = -1;

      if (configurationFile != null)
      {
        int? daysSinceFirstrun = configurationFile.GetIntegerValue("welvitor_pro.days_since_first_run");
        if (daysSinceFirstrun != null)
        {
          datesSinceFirstrun = (int)daysSinceFirstrun;
        }
      }
      
      // The registry fallback also runs when the configuration file explicitly stores -1.
      if (datesSinceFirstrun == -1)
      {
        // MAJOR selects the versioned registry path, so each major version reads its own key.
        string kPreferencesPath = String.Format(@"SOFTWARE\Welvitor\Pro\{0}\Settings\Preferences\kPreferences", WelvitorVersion.MAJOR);
        RegistryKey key = Registry.CurrentUser.OpenSubKey(kPreferencesPath);
        if (key != null)
        {
          string firstRunDateLine = (string)key.GetValue("kFirstRunDate");
          if (firstRunDateLine != null)
          {
            // Splitting with an empty separator array splits on whitespace; the code reads the
            // second token as seconds since 1970-01-01.
            string[] tokens = firstRunDateLine.Split(new char[0]);
            if (tokens.Length >= 2)
            {
              string firstRunDateSecondsSinceEpoch = tokens[1];
              DateTime firstRunDate = new DateTime(1970, 1, 1).AddSeconds(
                System.Convert.ToInt64(firstRunDateSecondsSinceEpoch));
              // TimeSpan.Days truncates, so 47 hours since first run gives 1 day and does not meet
              // the threshold of 2.
              datesSinceFirstrun = (DateTime.Now - firstRunDate).Days;
            }
          }
        }
      }

      return datesSinceFirstrun;
    }
  }
}
