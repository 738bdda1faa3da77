/*
 * On a timer, reads the license status and adds a Licence notification for the starting,
 * evaluation and trial-expired states. Null arguments are replaced with the default wrapper and
 * with 15-minute timer options. The wrapper is passed to the timer as its state object, and the
 * callback casts it back from that state.
 */
using System.Threading;
using AppDataStorage;
using LicenseInformationSWIG;

namespace NotificationsManager
{
  public class LicenseNotificationCreator
  {
    readonly Notifications notificationsManager;
    readonly LicenseWrapper licenceWrapper;
    readonly TimerOptions timerOptions;
    Timer licenseCheckTimer;

    public LicenseNotificationCreator(
        Notifications notificationsManager,
        JsonFile configurationFile,
        LicenseWrapper licenseWrapper = null /* = new LicenseWrapperDefault() */,
        TimerOptions timerOptions = null /* = new TimerOptions("licence_status_timer", 15*60, 15*60, configurationFile) */)
    {
      if (licenseWrapper == null)
      {
        licenseWrapper = new LicenseWrapperDefault();
      }
      if (timerOptions == null)
      {
        timerOptions = new TimerOptions("licence_status_timer", 15*60, 15*60, configurationFile);
      }

      this.notificationsManager = notificationsManager;
      this.licenceWrapper = licenseWrapper;
      this.timerOptions = timerOptions;

      SetTimer(timerOptions);

    }

    /// <summary>
    /// There is no public Dispose, so the timer is released only when this object is finalized.
    /// </summary>
    ~LicenseNotificationCreator()
    {
      if (licenseCheckTimer != null)
      {
        licenseCheckTimer.Dispose();
      }
    }

    Notification CreateNotification(string message)
    {
      return new Notification(message, NotificationType.Licence);
    }

    /// <summary>
    /// Returns without doing anything when the state object or the manager is null.
    /// </summary>
    void GetNotifications(object timerObject)
    {
      if (timerObject == null || notificationsManager == null)
      {        
        return; 
      }

      LicenseWrapper licenseWrapper = (LicenseWrapper)timerObject;

      string licenseMessage = null;
      var licenseStatus = licenseWrapper.GetLicenseStatus();

      switch (licenseStatus)
      {
        case ERegistrationStatus.kERegistrationStatusStarting:
          licenseMessage = Properties.NotificationManager.NotificationTrialNotStarted;
          break;
        case ERegistrationStatus.kERegistrationStatusEvaluation:
          int daysRemaining = licenseWrapper.GetNumTrialDaysRemaining();
          // The day count is part of the text, so 5 and 4 days remaining give different Ids and
          // each becomes its own notification; repeated ticks with the same count are dropped as
          // duplicates.
          licenseMessage = daysRemaining == 1
            ? Properties.NotificationManager.NotificationTrialDay1
            : string.Format(Properties.NotificationManager.NotificationTrialDayX, daysRemaining);
          break;
        case ERegistrationStatus.kERegistrationStatusTrialExpired:
          licenseMessage = Properties.NotificationManager.NotificationTrialExpired;
          break;
      }

      // Statuses not listed in the switch leave the message null, and no notification is added for
      // them.
      if (licenseMessage != null)
      {
        notificationsManager.Add(CreateNotification(licenseMessage));
      }
    }

    void SetTimer(TimerOptions timerOptions)
    {
      // The state is the field, which the constructor has already filled with the default wrapper
      // when the argument was null.
      licenseCheckTimer = new Timer(GetNotifications, licenceWrapper,
           timerOptions.DueTimeInSeconds * 1000, timerOptions.PeriodInSeconds * 1000);

    }

  }
}
