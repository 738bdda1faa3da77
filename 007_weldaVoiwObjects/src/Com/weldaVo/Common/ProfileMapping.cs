/*
 * Collects the string keys for document, folder and workspace profile fields, audit entries and
 * result parts as compile-time constants of an internal class. Most keys are lower case with
 * underscores, but some are camelCase or PascalCase, so any lookup that compares keys by ordinal
 * rules must use the exact spelling given here. Because the values are const, they are copied into
 * each place that uses them at compile time. Several names share one text, and several similar
 * names carry different text, as the notes below show.
 */
namespace Com.weldaVo.Common
{
     class ProfileMapping
    {
        public const string ACTIVITY = "activity";
        public const string PROFILE = "profile";
        public const string DOC_PROFILE = "doc_profile";
        public const string WS_PROFILE = "workspace_profile";
        public const string ACCESS = "access";
        public const string ACTIVITY_DATE = "activity_date";
        public const string AUTHOR = "author";
        public const string AUTHOR_DESCRIPTION = "author_description";
        public const string CLASS = "class";
        public const string CLASS_DESCRIPTION = "class_description";
        public const string COMMENT = "comment";
        public const string CONVERSATION_COUNT = "conversation_count";
        public const string CONVERSATION_ID = "conversation_id";
        public const string CONVERSATION_NAME = "conversation_name";
        public const string CREATE_DATE = "create_date";
        /// <summary>
        /// A composite format string rather than a finished key: string.Format(CUSTOM, 3) yields
        /// "custom3", and any number can be placed the same way.
        /// </summary>
        public const string CUSTOM = "custom{0}";
        /// <summary>
        /// Formatted the same way, the number 3 gives "custom3_description". The description keys
        /// here follow the pattern of a base key with "_description" appended, as AUTHOR and
        /// AUTHOR_DESCRIPTION show.
        /// </summary>
        public const string CUSTOM_DESCRIPTION = "custom{0}_description";
        public const string DATABASE = "database";
        public const string DECLARED_DATE = "declared_date";
        public const string DEFAULT_SECURITY = "default_security";
        /// <summary>
        /// Differs from DEFAULT_SECURITY by the "inherited_" prefix, so the two keys never collide.
        /// </summary>
        public const string INHERITED_DEFAULT_SECURITY = "inherited_default_security";
        public const string DESCRIPTION = "description";
        public const string DOCUMENT_NUMBER = "document_number";
        public const string DUE_DATE = "due_date";
        public const string EDIT_DATE = "edit_date";
        public const string LIBRARIES = "libraries";
        /// <summary>
        /// EDIT_DATE_FROM is a separate fixed key from EDIT_DATE, not a suffix added at run time.
        /// </summary>
        public const string EDIT_DATE_FROM = "edit_date_from";
        public const string EDIT_PROFILE_DATE = "edit_profile_date";
        public const string EDIT_TIME = "edit_time";
        public const string EFFECTIVE_SECURITY = "effective_security";
        /// <summary>
        /// The address keys are bare words such as "cc" and "from", without an email prefix, so
        /// they share no text with EMAIL itself.
        /// </summary>
        public const string EMAIL_CC = "cc";
        public const string EMAIL_FROM = "from";
        public const string EMAIL_TO = "to";
        public const string EMAIL_BCC = "bcc";
        public const string EMAIL = "email";
        public const string EMAIL_ATTACHMENTS = "attachments";
        public const string ENABLED = "enabled";
        public const string EXTENSION = "extension";
        public const string FILE_CREATE_DATE = "file_create_date";
        public const string FILE_EDIT_DATE = "file_edit_date";
        public const string FOLDER_ID = "folder_id";
        public const string FOLDER_TYPE = "folder_type";
        public const string HAS_ATTACHMENT = "has_attachment";
        public const string HAS_SUBFOLDERS = "has_subfolders";
        public const string HAS_DOCUMENTS = "has_documents";
        /// <summary>
        /// ID is just "id". The longer identifiers such as FOLDER_ID, WORKSPACE_ID and PARENT_ID
        /// are separate keys.
        /// </summary>
        public const string ID = "id";
        public const string IS_IN_USE = "is_in_use";
        public const string IN_USE_BY = "in_use_by";
        public const string IN_USE_BY_DESCRIPTION = "in_use_by_description";
        public const string INDEXABLE = "indexable";
        public const string IWL = "iwl";
        public const string IS_ARCHIVED = "is_archived";
        public const string IS_CHECKED_OUT = "is_checked_out";
        public const string IS_CONTAINER_SAVED_SEARCH = "is_container_saved_search";
        public const string IS_CONTENT_SAVED_SEARCH = "is_content_saved_search";
        public const string IS_DECLARED = "is_declared";
        public const string IS_ENABLED = "is_enabled";
        public const string IS_EXTERNAL = "is_external";
        public const string IS_EXTERNAL_AS_NORMAL = "is_external_as_normal";
        public const string IS_HIDDEN = "is_hidden";
        public const string IS_HIPAA = "is_hipaa";
        public const string IS_LATEST = "is_latest";
        public const string IS_MOST_RECENT_ACTIVITY = "is_most_recent_activity";
        public const string IS_RELATED = "is_related";
        public const string IS_RESTORABLE = "is_restorable";
        /// <summary>
        /// The constant name drops the underscore, but the text keeps it: LASTUSER holds
        /// "last_user".
        /// </summary>
        public const string LASTUSER = "last_user";
        public const string LASTUSER_DESCRIPTION = "last_user_description";
        public const string LATEST = "latest";
        public const string LINKSITE_URL = "linksite_url";
        /// <summary>
        /// LOCATION and AUDIT_LOCATION both hold "location", so the two names cannot be told apart
        /// once turned into text.
        /// </summary>
        public const string LOCATION = "location";
        public const string MSG_ID = "msg_id";
        public const string NAME = "name";
        public const string OPERATOR = "operator";
        public const string OPERATOR_DESCRIPTION = "operator_description";
		public const string PARENT_ID = "parent_id";
        public const string PATH = "path";
        public const string RETAIN_DAYS = "retain_days";
        public const string RETAIN = "retain";
        public const string SIZE = "size";
        /// <summary>
        /// SUB_CLASS and SUBCLASS are two distinct keys, "sub_class" and "subclass", each with its
        /// own description key. Picking the wrong one will not match.
        /// </summary>
        public const string SUB_CLASS = "sub_class";
        public const string SUB_CLASS_DESCRIPTION = "sub_class_description";
        public const string SUBCLASS = "subclass";
        public const string SUBCLASS_DESCRIPTION = "subclass_description";
        public const string SUBJECT = "subject";
        public const string SUBTYPE = "subtype";
        public const string TARGET = "target";
        public const string TYPE = "type";
        public const string TYPE_DESCRIPTION = "type_description";
        public const string USER_TRUSTEES = "user_trustees";
        public const string GROUP_TRUSTEES = "group_trustees";
        public const string VERSION = "version";
        public const string VIEW_TYPE = "view_type";
        public const string WORKSPACE_ID = "workspace_id";
        public const string WORKSPACE_NAME = "workspace_name";
        public const string OWNER = "owner";
        public const string OWNER_DESCRIPTION = "owner_description";
        public const string RECEIVED_DATE = "received_date";
        public const string SENT_DATE = "sent_date";
        public const string DOC_TYPE = "doc_type";
        public const string CHECKOUT_PATH = "checkout_path";
        public const string CHECKOUT_LOCATION = "checkout_location";
        public const string CHECKOUT_COMMENTS = "checkout_comments";
        public const string CHECKOUT_DUE_DATE = "checkout_due_date";
        public const string CHECKOUT_DATE = "checkout_date";
        public const string RESERVED_DOC_NUM = "reserved_doc_num";
        public const string KEEP_LOCKED = "keep_locked";
        /// <summary>
        /// COMMENTS ("comments") differs from COMMENT ("comment") by one letter and is a separate
        /// key.
        /// </summary>
        public const string COMMENTS = "comments";
        public const string INHERIT_FOLDER_PROFILE = "inherit_profile_from_folder";
        /// <summary>
        /// AUDIT starts the group of audit keys. The members below it use short words such as
        /// "application" and "duration" without an audit prefix.
        /// </summary>
        public const string AUDIT = "audit";
        public const string AUDIT_ACTIVITY_CODE = "activity_code";
        public const string AUDIT_APPLICATION = "application";
        public const string AUDIT_PAGES_PRINTED = "pages_printed";
        public const string AUDIT_LOCATION = "location";
        public const string AUDIT_DURATION = "duration";
        public const string FILE_PATH = "file_path";
        /// <summary>
        /// IS_VIRTUAL and VIRTUAL_ID are PascalCase text, unlike the lower-case keys around them,
        /// so a case-sensitive match needs "IsVirtual" and "VirtualID" exactly.
        /// </summary>
        public const string IS_VIRTUAL = "IsVirtual";
        public const string VIRTUAL_ID = "VirtualID";
        public const string WSTYPE = "wstype";

        /// <summary>
        /// The JSON_ names hold short words such as "data", "results", "warnings" and "error" with
        /// no prefix, so the JSON_ part exists only in the constant names.
        /// </summary>
        public const string JSON_DATA = "data";
        public const string JSON_RESULTS = "results";
        public const string JSON_WARNINGS = "warnings";
        public const string JSON_ERROR = "error";
        public const string JSON_FIELD = "field";
        /// <summary>
        /// ADDITIONAL_PROPERTIES and REQUIRED_FIELDS are camelCase text, another exception to the
        /// underscore style.
        /// </summary>
        public const string ADDITIONAL_PROPERTIES = "additionalProperties";
        public const string REQUIRED_FIELDS = "requiredFields";
        public const string LABEL = "label";
        public const string OUTPUT_DATA = "output_data";
        public const string INTERNAL_ID = "internal_id";
        public const string CONTENT_TYPE = "content_type";
        public const string HASH = "hash";
        public const string CHECKSUM = "checksum";
        /// <summary>
        /// From here several keys run words together with no separator, as "netnode", "fulltext"
        /// and "markedforarchive" show, while neighbours such as CHECKOUT_WHEN keep underscores.
        /// </summary>
        public const string NET_NODE = "netnode";
        public const string FULL_TEXT = "fulltext";
        public const string MARKED_FOR_ARCHIVE = "markedforarchive";
        public const string ECHO_ENABLED = "echoenabled";
        public const string PROJECT_ITEM_SID = "projectitemsid";
        public const string PROJECT_ITEM_PARENT_SID = "projectitemparentsid";
        public const string CHECKOUT_WHEN = "checkout_when";
        public const string QUICK_RETRIEVE = "quick_retrieve";
        public const string PROFILE_FROZEN = "profilefrozen";
        public const string FILE_MODIFY_DATE = "file_modify_date";
        public const string SYSTEM_CREATE_DATE = "system_create_date";
        public const string SYSTEM_MODIFY_DATE = "system_modify_date";
        public const string FT_LANGUAGE_ID = "ft_language_id";
        public const string LS_DOC_URL = "ls_doc_url";
        public const string IS_LINKSITE_DOC = "is_linksite_doc";
        public const string LS_DOC_SOURCE = "ls_doc_source";
        public const string LS_WS_DOC_SOURCE = "ls_ws_doc_source";
        public const string LOCK_TYPE = "lock_type";
        public const string CO_AUTHORS = "co_authors";
        /// <summary>
        /// TYPE_INDEX is camelCase text, "typeIndex", not "type_index".
        /// </summary>
        public const string TYPE_INDEX = "typeIndex";
        public const string KEYWORD = "keyword";
        public const string TITLE = "title";
        public const string BODY = "body";
        public const string SECURITY_POLICY = "security_policy";
        /// <summary>
        /// POLICY_TYPE_RESTRICTED and POLICY_TYPE_EXCLUSIONARY sit after SECURITY_POLICY and hold
        /// the two policy type words as bare text.
        /// </summary>
        public const string POLICY_TYPE_RESTRICTED = "restricted";
        public const string POLICY_TYPE_EXCLUSIONARY = "exclusionary";
    }
}
