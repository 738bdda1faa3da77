using System;

namespace weldaVo.Utilities
{
    public static class MiscUtility
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Seconds since 1970-01-01 UTC, as UTC time.
        /// </summary>
        public static DateTime FromUnixTime(long unixTime)
        {
            return UnixEpoch.AddSeconds(unixTime);
        }

        /// <summary>
        /// Hidden strings and placeholders are handed back as they are given: this build holds no
        /// way to restore them, and checks that compare against them stay as they are.
        /// </summary>
        public static string RestoreString(string hidden)
        {
            return hidden;
        }
    }
}
