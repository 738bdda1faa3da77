/*
 * Notification categories; each type's name is hashed into the Id.
 */
namespace NotificationsManager
{
  public enum NotificationType
  {
    Default,
    Licence,
    Discover,
    ProductScoreMilestone,
    ProductScoreMonthly,
    Update
  }
}
