/*
 * Owns the notification list, loaded from storage when the object is built, and writes the whole
 * list back after each change. The constructor also creates the license, product-score and, if
 * enabled, discover creators. Their timer callbacks call Add from thread-pool threads, so every
 * method locks on the list. Add drops any notification whose Id is already present, which makes
 * repeated timer ticks add nothing new.
 */
using System.Collections.Generic;
using System.Linq;

namespace NotificationsManager
{
  public class Notifications
  {
    private INotificationsStorage notificationsStorage;
    private LicenseNotificationCreator licenseNotificationCreator;
    private DiscoverNotificationCreator discoverNotificationCreator;
    private ProductScoreNotificationCreator productScoreNotificationCreator;
    private List<Notification> notifications;

    public Notifications(AppDataStorage.JsonFile configurationFile,
      WorkflowsManager.Workflows workflows,
      INotificationsStorage notificationsStorage = null /* = new NotificationsStorageJson() */,
      LicenseWrapper licenseWrapper = null /* = new LicenseWrapperDefault() */)
    {
      // Resource strings built later on timer threads use the UI culture of the thread that
      // constructs this object.
      Properties.NotificationManager.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
      this.notificationsStorage = notificationsStorage;
      if (this.notificationsStorage == null)
      {
        this.notificationsStorage = new NotificationsStorageJson();
      }

      // The list is loaded before any creator is built, because each creator starts its timer in
      // its constructor and the callbacks call Add on this list.
      notifications = this.notificationsStorage.LoadNotifications();
      licenseNotificationCreator = new LicenseNotificationCreator(this, configurationFile, licenseWrapper);

      if (DiscoverFeatureEnabled(configurationFile))
      {
        discoverNotificationCreator = new DiscoverNotificationCreator(this, workflows, configurationFile);
      }

      productScoreNotificationCreator = new ProductScoreNotificationCreator(this, configurationFile,
                                                                            new MetricsDataProvider());
    }

    /// <summary>
    /// Gets all notifications ordered by timeStamp desc
    /// </summary>
    public List<Notification> GetAll()
    {
      // Time stamps sort by the time they hold, so "9" sorts before "10" within the same day.
      lock (notifications)
      {
        // Sorts oldest first and then reverses; equal stamps end up in reverse insertion order.
        // ToList returns a copy, so callers can enumerate it outside the lock.
        return notifications.OrderBy(x => TimeStamp.SortKey(x.TimeStamp)).Reverse().ToList();
      }
    }

    public void MarkAllRead()
    {
      lock (notifications)
      {
        foreach (var notification in notifications)
        {
          notification.Status = NotificationStatus.Read;
        }

        notificationsStorage.StoreNotifications(notifications);
      }
    }

    public bool HasNew()
    {
      lock (notifications)
      {
        foreach (var notification in notifications)
        {
          if (notification.Status == NotificationStatus.New)
          {
            return true;
          }
        }
        return false;
      }
    }

    public bool SetStatus(string notificationId, NotificationStatus notificationStatus)
    {
      lock (notifications)
      {
        // Ids are matched with ordinal string equality.
        var notification = notifications.Find(x => x.Id == notificationId);
        if (notification != null)
        {
          notification.Status = notificationStatus;
          notificationsStorage.StoreNotifications(notifications);
          return true;
        }

        return false;
      }
    }

    public bool Add(
      Notification newNotification)
    {
      lock (notifications)
      {
        foreach (var notification in notifications)
        {
          // Because the Id does not include the status, a notification the user has marked Read is
          // never added again as New when a timer rebuilds the same content.
          if (notification.Id == newNotification.Id)
          {
            return false;
          }
        }

        notifications.Add(newNotification);
        notificationsStorage.StoreNotifications(notifications);
        return true;
      }
    }

    private bool DiscoverFeatureEnabled(AppDataStorage.JsonFile configurationFile)
    {
      // Discover is on when there is no configuration file or the key is missing.
      bool discoverFeatureEnabled = true;

      if (configurationFile != null)
      {
        bool? value = configurationFile.GetBooleanValue("system_tray_application.discover_tab.enabled");
        if (value != null)
        {
          discoverFeatureEnabled = (bool)value;
        }
      }

      return discoverFeatureEnabled;
    }
  }
}
