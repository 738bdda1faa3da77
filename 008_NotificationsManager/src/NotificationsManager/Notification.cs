/*
 * Holds one notification's text, type, status, time stamp and internal key. The Id is a hash of
 * the text, type and key, so it identifies the content rather than the object. Json.NET stores
 * Text, InternalKey, Type and Status (the last two as enum names), plus the raw time string under
 * "TimeStamp". The Id is not stored; it is recomputed when the object is deserialized. Equality
 * and ordering compare Ids, so two objects with the same content count as equal.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NotificationsManager
{
  public class Notification
  {
    [JsonConstructor]
    public Notification(string text, NotificationType type, string timeStamp = null, long internalKey = 0,
                        NotificationStatus status = NotificationStatus.New)
    {
      // On deserialization Json.NET fills this constructor's parameters from the stored properties
      // by matching names, so the recomputed Id equals the one the notification had when it was
      // saved.
      Id = HashGenerator.GetHash(text, type, internalKey);
      Text = text;
      Type = type;
      TimeStamp = new TimeStamp(timeStamp);
      Status = status;
      InternalKey = internalKey;
    }

    /// <summary>
    /// Uses key 0, so the Id depends only on the text and type.
    /// </summary>
    public Notification(string text,
      string timeStamp /* ISOformat string "2017-06-16-16-20-45" */, NotificationType type)
    {
      TimeStamp = new TimeStamp(timeStamp);
      Id = HashGenerator.GetHash(text, type, 0);
      Text = text;
      Type = type;
      Status = NotificationStatus.New;
      InternalKey = 0;
    }

    [JsonIgnore]
    public string Id { get; private set; }

    public string Text { get; private set; }

    [JsonIgnore]
    public TimeStamp TimeStamp { get; private set; }

    [JsonIgnore]
    public string TimeStampDisplay
    {
      get { return TimeStamp.GetStringToDisplay(); }
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public NotificationType Type { get; private set; }

    /// <summary>
    /// Status has a public setter and is not part of the Id, so changing the status keeps the
    /// notification's identity.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public NotificationStatus Status { get; set; }

    public long InternalKey { get; private set; }

    /// <summary>
    /// The setter rebuilds the TimeStamp from the stored string when the object is read from JSON.
    /// </summary>
    [JsonProperty(PropertyName = "TimeStamp")]
    private string TimeStampSerialized
    {
      get
      {
        return TimeStamp.ToString();
      }
      set 
      { 
        TimeStamp = new TimeStamp(value);
      }
    }

    /// <summary>
    /// Operators compare Ids ordinally by culture-aware string compare; except for !=, both operands
    /// must be non-null or this throws.
    /// </summary>
    public static bool operator < (Notification notification1, Notification notification2)
    {
      return notification1.Id.CompareTo(notification2.Id) < 0;
    }

    public static bool operator > (Notification notification1, Notification notification2)
    {
      return notification1.Id.CompareTo(notification2.Id) > 0;
    }

    public static bool operator <= (Notification notification1, Notification notification2)
    {
      return notification1.Id.CompareTo(notification2.Id) <= 0;
    }

    public static bool operator >= (Notification notification1, Notification notification2)
    {
      return notification1.Id.CompareTo(notification2.Id) >= 0;
    }

    public static bool operator == (Notification notification1, Notification notification2)
    {
      return notification1.Id.CompareTo(notification2.Id) == 0;
    }

    public static bool operator != (Notification notification1, Notification notification2)
    {
      if (ReferenceEquals(notification1, null) || ReferenceEquals(notification2, null))
      {
        return !ReferenceEquals(notification1, notification2);
      }
      return notification1.Id.CompareTo(notification2.Id) != 0;
    }

    public override bool Equals(Object notification)
    {
      if (!(notification is Notification))
      { 
        return false;
      }
      else
      { 
        return this==(Notification)notification;
      }
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
