/*
 * Stores a notification time as a string in yyyy-MM-dd-H-mm-ss form, using local now when none is
 * given. SortKey parses the string and writes it back with a two-digit hour so that string
 * comparison follows time order. Unparsable strings fall back to the raw text. The operators and
 * Notifications.GetAll order through SortKey. GetStringToDisplay takes date and time patterns and
 * AM/PM designators from the system culture, but month and day names from the UI culture.
 */
using System;
using System.Globalization;
using System.Threading;

namespace NotificationsManager
{
  /// <summary>
  /// Keeps the time as a string; ordering and equality are string compares, with the hour padded to two digits when the stamp parses.
  /// </summary>
  public class TimeStamp
  {
    private string timeStamp;

    /// <summary>
    /// With H, hours before 10 have one digit, so 09:05:00 is written as 2017-06-16-9-05-00.
    /// </summary>
    private readonly string timeStampFormat = "yyyy-MM-dd-H-mm-ss"; // "2017-06-16-16-20-45"

    public TimeStamp(string timeStamp = null)
    {
      if (timeStamp == null)
      {
        this.timeStamp = DateTime.Now.ToString(timeStampFormat, CultureInfo.InvariantCulture);
      }
      else
      {
        this.timeStamp = timeStamp;
      }
    }

    internal static string SortKey(TimeStamp stamp)
    {
      DateTime time;
      // For example, 2017-06-16-9-05-00 becomes 2017-06-16-09-05-00, which sorts before
      // 2017-06-16-16-20-45. As raw strings, '9' > '1' would put it after.
      if (DateTime.TryParseExact(stamp.timeStamp, stamp.timeStampFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
      {
        return time.ToString("yyyy-MM-dd-HH-mm-ss", CultureInfo.InvariantCulture);
      }
      // An unparsable stamp is compared as its raw text.
      return stamp.ToString();
    }

    public static bool operator < (TimeStamp timeStamp1, TimeStamp timeStamp2)
    {
      return SortKey(timeStamp1).CompareTo(SortKey(timeStamp2)) < 0;
    }

    public static bool operator > (TimeStamp timeStamp1, TimeStamp timeStamp2)
    {
      return SortKey(timeStamp1).CompareTo(SortKey(timeStamp2)) > 0;
    }

    public static bool operator <= (TimeStamp timeStamp1, TimeStamp timeStamp2)
    {
      return SortKey(timeStamp1).CompareTo(SortKey(timeStamp2)) <= 0;
    }

    public static bool operator >= (TimeStamp timeStamp1, TimeStamp timeStamp2)
    {
      return SortKey(timeStamp1).CompareTo(SortKey(timeStamp2)) >= 0;
    }

    public static bool operator == (TimeStamp timeStamp1, TimeStamp timeStamp2)
    {
      return SortKey(timeStamp1).CompareTo(SortKey(timeStamp2)) == 0;
    }

    public static bool operator != (TimeStamp timeStamp1, TimeStamp timeStamp2)
    {
      return SortKey(timeStamp1).CompareTo(SortKey(timeStamp2)) != 0;
    }

    public override bool Equals(Object timeStamp)
    {
      if (!(timeStamp is TimeStamp))
      {
        return false;
      }
      else
      {
        return this==(TimeStamp)timeStamp;
      }
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public string GetStringToDisplay(CultureInfo systemCulture = null, CultureInfo uiCulture = null)
    {
      // The stored string has to match timeStampFormat exactly for ParseExact.
      var time = DateTime.ParseExact(timeStamp, timeStampFormat, CultureInfo.InvariantCulture);
      if (systemCulture == null)
      {
        systemCulture = CultureInfo.CurrentCulture;
      }

      var longDatePattern = systemCulture.DateTimeFormat.LongDatePattern;
      var shortTimePattern = systemCulture.DateTimeFormat.ShortTimePattern;

      if (uiCulture == null)
      {
        uiCulture = Thread.CurrentThread.CurrentUICulture;
      }
      // The culture is cloned because the thread's culture can be read-only and shared; the
      // designators are changed only on the writable copy.
      var uiCultureClone = (CultureInfo)uiCulture.Clone();

      uiCultureClone.DateTimeFormat.AMDesignator = systemCulture.DateTimeFormat.AMDesignator;
      uiCultureClone.DateTimeFormat.PMDesignator = systemCulture.DateTimeFormat.PMDesignator;

      // ToTitleCase capitalizes words, such as month and day names that the culture writes in
      // lowercase.
      string displayTimeStamp = uiCultureClone.TextInfo.ToTitleCase(time.ToString(longDatePattern, uiCultureClone)) + ", " +
        time.ToString(shortTimePattern, uiCultureClone);
      return displayTimeStamp;
    }

    public override string ToString()
    {
      return timeStamp;
    }
  }
}
