/*
 * Names the string keys of user profile fields as compile-time constants of an internal class.
 */
namespace Com.weldaVo.Common
{
     class UserProfileMapping
    {
        public const string DISTINGUISHED_NAME = "distinguished_name";
        public const string FULL_NAME = "full_name";
        public const string EMAIL = "email";
        public const string ID = "id";
        public const string IS_EXTERNAL = "is_external";
        public const string LOCATION = "location";
        public const string PHONE = "phone";
        public const string PREFERRED_DB = "preferred_database";
        public const string SYNC_ID = "sync_id";
        public const string USER_DOMAIN = "user_domain";
        /// <summary>
        /// USER_ID ("user_id"), USERID ("userid") and ID ("id") are three different keys, so
        /// choosing among them changes which field matches.
        /// </summary>
        public const string USER_ID = "user_id";
        public const string USER_NOS = "user_nos";
        public const string USERID = "userid";
        public const string SSID = "ssid";
        public const string ALLOW_LOGON = "allow_logon";
    }
}
