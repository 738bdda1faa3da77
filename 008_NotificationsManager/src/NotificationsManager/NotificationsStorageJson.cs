/*
 * Saves notifications to a JSON file through JsonStoreCollection, using the default name
 * notifications.json unless a file name is given. The list is wrapped in NotificationsContainer,
 * so the file holds an object with a Notifications array. LoadNotifications returns an empty list
 * when the base class loads nothing.
 */
using System.Collections.Generic;
using AppDataStorage;

namespace NotificationsManager
{
  public class NotificationsStorageJson : JsonStoreCollection<NotificationsContainer>, INotificationsStorage
  {
    public NotificationsStorageJson(string filename = null) : base("notifications.json", filename)
    { }

    public List<Notification> LoadNotifications()
    {
      var notificationsContainer = LoadCollection();
      var notifications = notificationsContainer != null
                            ? notificationsContainer.Notifications
                            : new List<Notification>();
      return notifications;
    }

    public bool StoreNotifications(List<Notification> notifications)
    {
      var notificationsContainer = new NotificationsContainer(notifications);
      return StoreCollection(notificationsContainer);
    }
  }

  public class NotificationsContainer
  {
    /// <summary>
    /// Json.NET builds the container through this constructor, matching the parameter name to the
    /// Notifications property.
    /// </summary>
    public NotificationsContainer(List<Notification> notifications)
    {
      Notifications = notifications;
    }

    public List<Notification> Notifications { get; private set; }
  }
}
