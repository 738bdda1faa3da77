/*
 * Builds notification Ids by taking SHA-256 of the UTF-8 bytes of the text plus the enum name of
 * the type. For ProductScoreMonthly only, the time key is also appended. The result is 64
 * uppercase hex characters, so equal text and type always give equal Ids.
 */
using System.Text;
using System.Security.Cryptography;

namespace NotificationsManager
{
  public static class HashGenerator
  {
    public static string GetHash(string inputString, NotificationType type, long timeKey)
    {
      string normalizedInput = inputString + type;
      if (type == NotificationType.ProductScoreMonthly)
      {
        normalizedInput = normalizedInput + timeKey;
      }
      StringBuilder sb = new StringBuilder();
      foreach (byte b in GetByteHash(normalizedInput))
      {
        sb.Append(b.ToString("X2", System.Globalization.CultureInfo.InvariantCulture));
      }

      return sb.ToString();
    }

    private static byte[] GetByteHash(string inputString)
    {
      HashAlgorithm sha = SHA256.Create();
      return sha.ComputeHash(Encoding.UTF8.GetBytes(inputString));
    }
  }
}
