/*
 * Lists the string keys of search parameters as compile-time constants of an internal class,
 * covering filters, paging words and flags. Several keys share text with ProfileMapping, such as
 * "author", "comments", "last_user" and "document_number", so a search key and a profile key with
 * the same text compare equal.
 */
namespace Com.weldaVo.Common
{
	 class SearchParameterMapping
    {
        public const string ADDITIONAL_FIELDS = "additional_fields";
        public const string ANYWHERE = "anywhere";
        public const string AUTHOR = "author";
        public const string CHECKED_OUT = "checked_out";
        public const string COMMENTS = "comments";
        /// <summary>
        /// Only custom1 to custom20, custom29 and custom30 have named constants here. Any other
        /// number can be built as its own key, for example by formatting ProfileMapping.CUSTOM with
        /// 25 to get "custom25".
        /// </summary>
        public const string CUSTOM1 = "custom1";
        public const string CUSTOM2 = "custom2";
        public const string CUSTOM3 = "custom3";
        public const string CUSTOM4 = "custom4";
        public const string CUSTOM5 = "custom5";
        public const string CUSTOM6 = "custom6";
        public const string CUSTOM7 = "custom7";
        public const string CUSTOM8 = "custom8";
        public const string CUSTOM9 = "custom9";
        public const string CUSTOM10 = "custom10";
        public const string CUSTOM11 = "custom11";
        public const string CUSTOM12 = "custom12";
        public const string CUSTOM13 = "custom13";
        public const string CUSTOM14 = "custom14";
        public const string CUSTOM15 = "custom15";
        public const string CUSTOM16 = "custom16";
        public const string CUSTOM17 = "custom17";
        public const string CUSTOM18 = "custom18";
        public const string CUSTOM19 = "custom19";
        public const string CUSTOM20 = "custom20";
        public const string CUSTOM29 = "custom29";
        public const string CUSTOM30 = "custom30";
        public const string DOCUMENT_NUMBER = "document_number";
        /// <summary>
        /// DOCUMENT_VERSION ("document_version") has no match in ProfileMapping, whose version key
        /// is plain "version".
        /// </summary>
        public const string DOCUMENT_VERSION = "document_version";
        public const string EDIT_DATE = "edit_date";
        /// <summary>
        /// EMAIL_ONLY and EXCLUDE_EMAILS are separate keys, and neither equals the text of EMAIL,
        /// which is declared near the end as plain "email".
        /// </summary>
        public const string EMAIL_ONLY = "email_only";
        public const string EXCLUDE_EMAILS = "exclude_emails";
        public const string FILE_TARGET = "file_target";
        public const string HAS_ATTACHMENT = "has_attachment";
        /// <summary>
        /// IN_USE holds "in_use", which differs from ProfileMapping.IS_IN_USE ("is_in_use"), while
        /// IN_USE_BY matches the profile key of that name.
        /// </summary>
        public const string IN_USE = "in_use";
        public const string IN_USE_BY = "in_use_by";
        public const string LAST_USER = "last_user";
        public const string LIMIT = "limit";
        public const string NAME = "name";
        public const string OFFSET = "offset";
        public const string OPERATOR = "operator";
        public const string OWNER = "owner";
        public const string RECEIVED_DATE = "received_date";
        public const string RECIPIENT = "recipient";
        public const string SENDER = "sender";
        public const string SENT_DATE = "sent_date";
        public const string SUBJECT = "subject";
        public const string TOTAL = "total";
        public const string TYPE = "type";
        public const string EMAIL = "email";
        public const string SUBTYPE = "subtype";
        public const string LANGUAGE = "language";
    }
}
