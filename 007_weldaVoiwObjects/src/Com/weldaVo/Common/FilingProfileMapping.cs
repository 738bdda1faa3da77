/*
 * Holds the string keys of a filing profile as compile-time constants of an internal class, so
 * they are visible only inside this assembly and their values are copied into each use when
 * compiled.
 */
namespace Com.weldaVo.Common
{
     class FilingProfileMapping
    {
        public const string ENABLED = "enabled";
        public const string REQUEST_TYPE = "request_type";
        public const string CLIENT_TYPE = "client_type";
        public const string FILING_OPTION = "filing_option";
        public const string FOLDER_ID = "folder_id";
        /// <summary>
        /// FOLDER_ENTRYID and MAILBOX_FOLDER_ID hold the same text, so either name reads or writes
        /// one key.
        /// </summary>
        public const string FOLDER_ENTRYID = "mailbox_folder_id";
        public const string MAILBOX_ID = "mailbox_id";
        public const string MAILBOX_OWNER = "mailbox_owner";
        public const string SID = "sid";
        public const string FOLDER_NAME = "folder_name";
        public const string DATABASE = "database";
        public const string PROPERTIES = "properties";
        public const string SYNC_WHEN = "sync_when";
        public const string CHANGE_WHEN = "change_when";
        public const string MAILBOX_FOLDER_ID = "mailbox_folder_id";
    }
}
