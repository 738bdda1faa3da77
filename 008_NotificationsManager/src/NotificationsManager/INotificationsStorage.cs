/*
 * Contract for loading and saving the whole notification list at once.
 */
using System.Collections.Generic;

namespace NotificationsManager
{
  public interface INotificationsStorage
  {
    List<Notification> LoadNotifications();

    bool StoreNotifications(List<Notification> notifications);
  }
}
