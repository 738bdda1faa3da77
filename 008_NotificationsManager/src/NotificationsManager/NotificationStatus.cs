/*
 * States of a notification; constructors default to New, which HasNew looks for.
 */
namespace NotificationsManager
{
  public enum NotificationStatus
  {
    New,
    Unread,
    Read
  }
}
