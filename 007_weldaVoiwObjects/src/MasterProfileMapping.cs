/*
 * Holds the static lookup tables that turn lower-case field-name strings into WSProfileAttributeID
 * values, with one table per kind of object: document, email, folder, custom, workspace, workspace
 * shortcut and document shortcut, plus one master table covering most fields. Several kinds pair a
 * List of identifiers with a name-keyed Dictionary whose values include every identifier in that
 * List. CreateProfileIDFieldNameMappingForBinding inverts the master table into a shared
 * identifier-to-name dictionary, so reverse lookups find nothing until it has run once. Every
 * collection is created once by the static initializers, and its getter hands out that same
 * mutable instance each time.
 */
using System.Collections.Generic;
using weldaVo.IWInterfaces;
using System.Windows.Forms;
namespace weldaVo.iwObjects
{
    /// <summary>
    /// Has no instance members or constructor code, so callers use it only through its static
    /// properties; all of them are built together when the type is first touched.
    /// </summary>
    public class MasterProfileMapping
    {
        /// <summary>
        /// Starts empty and stays empty until CreateProfileIDFieldNameMappingForBinding fills it
        /// from SAllProfileMapping, so callers that read it first get no entries and TryGetValue
        /// returns false for every identifier. Identifiers that appear in other tables but not in
        /// the master table, such as WSP_DOC_MANAGED_STATE or WSP_DOC_HAS_SUBFOLDERS, never receive
        /// a name here. The property has no setter, but the dictionary itself is mutable and shared
        /// by every caller.
        /// </summary>
        public static Dictionary<WSProfileAttributeID, string> SAllProfileFieldNameMap { get; } = new Dictionary<WSProfileAttributeID, string>();
        /// <summary>
        /// Master table keyed by field name, used as the source for the reverse map. Keys must stay
        /// unique: the collection initializer calls Add for each pair, so a repeated key throws
        /// during static initialization and the whole class becomes unusable. Lookups use the
        /// default string comparer, which is case-sensitive, so "Author" does not match "author".
        /// Values may repeat, for example "subject" and "description" both give
        /// WSP_DOC_DESCRIPTION. It is not a superset of the per-kind tables, because "lock_type",
        /// "has_subfolders" and "has_documents" are absent.
        /// </summary>
        public static Dictionary<string, WSProfileAttributeID> SAllProfileMapping { get; } = new Dictionary<string, WSProfileAttributeID>
        {
            {"author", WSProfileAttributeID.WSP_DOC_AUTHOR},
            {"author_description", WSProfileAttributeID.WSP_DOC_AUTHOR_NAME},
            {"class", WSProfileAttributeID.WSP_DOC_CLASS_ID},
            {"class_description", WSProfileAttributeID.WSP_DOC_CLASS_NAME},
            {"subclass", WSProfileAttributeID.WSP_DOC_SUBCLASS_ID},
            {"subclass_description", WSProfileAttributeID.WSP_DOC_SUBCLASS_NAME},
            {"subject", WSProfileAttributeID.WSP_DOC_DESCRIPTION},
            {"type", WSProfileAttributeID.WSP_DOC_TYPE_ID},
            {"type_description", WSProfileAttributeID.WSP_DOC_TYPE_NAME},
            {"operator", WSProfileAttributeID.WSP_DOC_OPERATOR},
            {"operator_description", WSProfileAttributeID.WSP_DOC_OPERATOR_NAME},
            {"owner", WSProfileAttributeID.WSP_DOC_OWNER},
            {"owner_description", WSProfileAttributeID.WSP_DOC_OWNER_NAME},

            {"custom1", WSProfileAttributeID.WSP_DOC_CUSTOM_01},
            {"custom1_description", WSProfileAttributeID.WSP_DOC_CUSTOM_01_NAME},
            {"custom2", WSProfileAttributeID.WSP_DOC_CUSTOM_02},
            {"custom2_description", WSProfileAttributeID.WSP_DOC_CUSTOM_02_NAME},
            {"custom3", WSProfileAttributeID.WSP_DOC_CUSTOM_03},
            {"custom3_description", WSProfileAttributeID.WSP_DOC_CUSTOM_03_NAME},
            {"custom4", WSProfileAttributeID.WSP_DOC_CUSTOM_04},
            {"custom4_description", WSProfileAttributeID.WSP_DOC_CUSTOM_04_NAME},
            {"custom5", WSProfileAttributeID.WSP_DOC_CUSTOM_05},
            {"custom5_description", WSProfileAttributeID.WSP_DOC_CUSTOM_05_NAME},
            {"custom6", WSProfileAttributeID.WSP_DOC_CUSTOM_06},
            {"custom6_description", WSProfileAttributeID.WSP_DOC_CUSTOM_06_NAME},
            {"custom7", WSProfileAttributeID.WSP_DOC_CUSTOM_07},
            {"custom7_description", WSProfileAttributeID.WSP_DOC_CUSTOM_07_NAME},
            {"custom8", WSProfileAttributeID.WSP_DOC_CUSTOM_08},
            {"custom8_description", WSProfileAttributeID.WSP_DOC_CUSTOM_08_NAME},
            {"custom9", WSProfileAttributeID.WSP_DOC_CUSTOM_09},
            {"custom9_description", WSProfileAttributeID.WSP_DOC_CUSTOM_09_NAME},
            {"custom10", WSProfileAttributeID.WSP_DOC_CUSTOM_10},
            {"custom10_description", WSProfileAttributeID.WSP_DOC_CUSTOM_10_NAME},
            {"custom11", WSProfileAttributeID.WSP_DOC_CUSTOM_11},
            {"custom11_description", WSProfileAttributeID.WSP_DOC_CUSTOM_11_NAME},
            {"custom12", WSProfileAttributeID.WSP_DOC_CUSTOM_12},
            {"custom12_description", WSProfileAttributeID.WSP_DOC_CUSTOM_12_NAME},
            {"custom13", WSProfileAttributeID.WSP_DOC_CUSTOM_13},
            {"custom14", WSProfileAttributeID.WSP_DOC_CUSTOM_14},
            {"custom15", WSProfileAttributeID.WSP_DOC_CUSTOM_15},
            {"custom16", WSProfileAttributeID.WSP_DOC_CUSTOM_16},
            {"custom17", WSProfileAttributeID.WSP_DOC_CUSTOM_17},
            {"custom18", WSProfileAttributeID.WSP_DOC_CUSTOM_18},
            {"custom19", WSProfileAttributeID.WSP_DOC_CUSTOM_19},
            {"custom20", WSProfileAttributeID.WSP_DOC_CUSTOM_20},
            {"custom21", WSProfileAttributeID.WSP_DOC_CUSTOM_21},
            {"custom22", WSProfileAttributeID.WSP_DOC_CUSTOM_22},
            {"custom23", WSProfileAttributeID.WSP_DOC_CUSTOM_23},
            {"custom24", WSProfileAttributeID.WSP_DOC_CUSTOM_24},
            {"custom25", WSProfileAttributeID.WSP_DOC_CUSTOM_25},
            {"custom26", WSProfileAttributeID.WSP_DOC_CUSTOM_26},
            {"custom27", WSProfileAttributeID.WSP_DOC_CUSTOM_27},
            {"custom28", WSProfileAttributeID.WSP_DOC_CUSTOM_28},
            {"custom29", WSProfileAttributeID.WSP_DOC_CUSTOM_29},
            {"custom29_description", WSProfileAttributeID.WSP_DOC_CUSTOM_29_NAME},
            {"custom30", WSProfileAttributeID.WSP_DOC_CUSTOM_30},
            {"custom30_description", WSProfileAttributeID.WSP_DOC_CUSTOM_30_NAME},
            {"custom31", WSProfileAttributeID.WSP_DOC_CUSTOM_31},

            {"name", WSProfileAttributeID.WSP_DOC_NAME},
            {"description", WSProfileAttributeID.WSP_DOC_DESCRIPTION},
            {"comment", WSProfileAttributeID.WSP_DOC_COMMENT},
            {"workspace_id", WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER_ID},
            {"activity_date", WSProfileAttributeID.WSP_DOC_ACTIVITY_DATE},
            {"create_date", WSProfileAttributeID.WSP_DOC_CREATE_DATE},
            {"database", WSProfileAttributeID.WSP_DOC_DATABASE},
            {"default_security", WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY},
            {"document_number", WSProfileAttributeID.WSP_DOC_DOCNUM},
            {"edit_date", WSProfileAttributeID.WSP_DOC_EDIT_DATE},
            {"edit_profile_date", WSProfileAttributeID.WSP_DOC_EDIT_PROFILE_DATE},
            {"extension", WSProfileAttributeID.WSP_DOC_EXTENSION},
            {"has_attachment", WSProfileAttributeID.WSP_DOC_IS_CONTAINER},
            {"in_use_by", WSProfileAttributeID.WSP_DOC_IN_USE_BY},
            {"is_external", WSProfileAttributeID.WSP_DOC_IS_EXTERNAL},
            {"in_use_by_description", WSProfileAttributeID.WSP_DOC_IN_USE_BY_NAME},
            {"is_archived", WSProfileAttributeID.WSP_DOC_IS_ARCHIVED},
            {"is_checked_out", WSProfileAttributeID.WSP_DOC_IS_CHECKED_OUT},
            {"is_declared", WSProfileAttributeID.WSP_DOC_IS_RECORD},
            {"is_in_use", WSProfileAttributeID.WSP_DOC_IS_IN_USE},
            {"is_related", WSProfileAttributeID.WSP_DOC_IS_RELATED},
            {"last_user", WSProfileAttributeID.WSP_DOC_LAST_USER},
            {"last_user_description", WSProfileAttributeID.WSP_DOC_LAST_USER_NAME},
            {"retain_days", WSProfileAttributeID.WSP_DOC_RETAIN_DAYS},
            {"size", WSProfileAttributeID.WSP_DOC_SIZE},
            {"version", WSProfileAttributeID.WSP_DOC_VERSION},
            {"workspace_name", WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER},
            {"email", WSProfileAttributeID.WSP_WORK_EMAIL},
            {"inherited_default_security", WSProfileAttributeID.WSP_WORK_INHERIT_SECURITY},
            {"checkout_location", WSProfileAttributeID.WSP_WORK_LOCATION},
            {"netnode", WSProfileAttributeID.WSP_DOC_NETNODE},
            {"indexable", WSProfileAttributeID.WSP_DOC_INDEXABLE},
            {"location", WSProfileAttributeID.WSP_DOC_LOCATION},
            {"edit_time", WSProfileAttributeID.WSP_DOC_EDIT_TIME},
            {"fulltext", WSProfileAttributeID.WSP_DOC_FULLTEXT},
            {"subtype", WSProfileAttributeID.WSP_DOC_SUBTYPE},
            {"id", WSProfileAttributeID.WSP_DOC_ISHCUSTOM_WSID},
            {"markedforarchive", WSProfileAttributeID.WSP_DOC_MARKEDFORARCHIVE},
            {"echoenabled", WSProfileAttributeID.WSP_DOC_ECHOENABLED},
            {"msg_id", WSProfileAttributeID.WSP_DOC_MSGID},
            {"is_external_as_normal", WSProfileAttributeID.WSP_DOC_IS_EXTERNAL_AS_NORMAL},
            {"projectitemsid", WSProfileAttributeID.WSP_DOC_PROJECTITEMSID},
            {"projectitemparentsid", WSProfileAttributeID.WSP_DOC_PROJECTITEMPARENTSID},
            {"checkout_path", WSProfileAttributeID.WSP_DOC_CHECKOUT_PATH},
            {"checkout_due_date", WSProfileAttributeID.WSP_DOC_CHECKOUT_DUE_DATE},
            {"checkout_comments", WSProfileAttributeID.WSP_DOC_CHECKOUT_COMMENTS},
            {"checkout_when", WSProfileAttributeID.WSP_DOC_CHECKOUT_WHEN},
            {"quick_retrieve", WSProfileAttributeID.WSP_DOC_QUICK_RETRIEVE},
            {"profilefrozen", WSProfileAttributeID.WSP_DOC_PROFILEFROZEN},
            {"declared_date", WSProfileAttributeID.WSP_DOC_DECLARED_DATE},
            {"file_create_date", WSProfileAttributeID.WSP_DOC_FILE_CREATE_DATE},
            {"file_modify_date", WSProfileAttributeID.WSP_DOC_FILE_MODIFY_DATE},
            {"system_create_date", WSProfileAttributeID.WSP_DOC_SYS_CREATE_DATE},
            {"system_modify_date", WSProfileAttributeID.WSP_DOC_SYS_MODIFY_DATE},
            {"is_restorable", WSProfileAttributeID.WSP_DOC_IS_RESTORABLE},
            {"is_hipaa", WSProfileAttributeID.WSP_DOC_IS_HIPAA},
            {"ft_language_id", WSProfileAttributeID.WSP_DOC_FT_LANGUAGE_ID},
            {"linksite_url", WSProfileAttributeID.WSP_LS_URL},
            {"is_linksite_doc", WSProfileAttributeID.WSP_LS_ISLINKSITE},
            {"ls_doc_source", WSProfileAttributeID.WSP_LS_SOURCE},
            {"ls_ws_doc_source", WSProfileAttributeID.WSP_LS_WS_SOURCE},
            {"from", WSProfileAttributeID.WSP_EMAIL_FROM},
            {"to", WSProfileAttributeID.WSP_EMAIL_TO},
            {"cc", WSProfileAttributeID.WSP_EMAIL_CC},
            {"bcc", WSProfileAttributeID.WSP_EMAIL_BCC},
            {"sent_date", WSProfileAttributeID.WSP_EMAIL_SENT_DATE},
            {"received_date", WSProfileAttributeID.WSP_EMAIL_RECEIVED_DATE},
        };

        /// <summary>
        /// Builds SAllProfileFieldNameMap by swapping key and value for each entry of
        /// SAllProfileMapping. Each identifier maps back to one field name, the first one that
        /// SAllProfileMapping lists for it.
        /// </summary>
        public static void CreateProfileIDFieldNameMappingForBinding()
        {
            // Runs the fill at most once: after the first call the map has entries and later calls
            // return at once. The check looks only at the count, so if any caller has already put
            // even one entry into the public map, the loop is skipped and the reverse map stays
            // partial.
            if (SAllProfileFieldNameMap.Count == 0)
            {
                // Walks every name-to-identifier pair of the master table; each pair offers its
                // name as the candidate reverse entry for its identifier.
                foreach (KeyValuePair<string, WSProfileAttributeID> pair in SAllProfileMapping)
                {
                    // Needed because the master table maps several names to one identifier, and
                    // Dictionary.Add throws ArgumentException on a repeated key. For example,
                    // WSP_DOC_DESCRIPTION arrives once through "subject" and once through
                    // "description". The first pair reached is added, the second is skipped, and
                    // the loop keeps going without an exception.
                    if (!SAllProfileFieldNameMap.ContainsKey(pair.Value))
                        SAllProfileFieldNameMap.Add(pair.Value, pair.Key);
                }
            }
        }

        /// <summary>
        /// Name table for documents. Compared with the master table, it has no "subject" key, so
        /// WSP_DOC_DESCRIPTION is reached here only through "description". It adds "lock_type",
        /// mapped to WSP_DOC_MANAGED_STATE, which the master table lacks. It keeps all 45 custom
        /// entries up to custom31 but has no email, link or checkout fields. As in every table
        /// here, a repeated key would throw when the class is initialized.
        /// </summary>
        public static Dictionary<string, WSProfileAttributeID> SDocumentProfileMapping { get; } = new Dictionary<string, WSProfileAttributeID>
        {
            {"author", WSProfileAttributeID.WSP_DOC_AUTHOR},
            {"author_description", WSProfileAttributeID.WSP_DOC_AUTHOR_NAME},
            {"class", WSProfileAttributeID.WSP_DOC_CLASS_ID},
            {"class_description", WSProfileAttributeID.WSP_DOC_CLASS_NAME},
            {"subclass", WSProfileAttributeID.WSP_DOC_SUBCLASS_ID},
            {"subclass_description", WSProfileAttributeID.WSP_DOC_SUBCLASS_NAME},
            {"type", WSProfileAttributeID.WSP_DOC_TYPE_ID},
            {"type_description", WSProfileAttributeID.WSP_DOC_TYPE_NAME},
            {"operator", WSProfileAttributeID.WSP_DOC_OPERATOR},
            {"operator_description", WSProfileAttributeID.WSP_DOC_OPERATOR_NAME},
            {"owner", WSProfileAttributeID.WSP_DOC_OWNER},
            {"owner_description", WSProfileAttributeID.WSP_DOC_OWNER_NAME},

            {"custom1", WSProfileAttributeID.WSP_DOC_CUSTOM_01},
            {"custom1_description", WSProfileAttributeID.WSP_DOC_CUSTOM_01_NAME},
            {"custom2", WSProfileAttributeID.WSP_DOC_CUSTOM_02},
            {"custom2_description", WSProfileAttributeID.WSP_DOC_CUSTOM_02_NAME},
            {"custom3", WSProfileAttributeID.WSP_DOC_CUSTOM_03},
            {"custom3_description", WSProfileAttributeID.WSP_DOC_CUSTOM_03_NAME},
            {"custom4", WSProfileAttributeID.WSP_DOC_CUSTOM_04},
            {"custom4_description", WSProfileAttributeID.WSP_DOC_CUSTOM_04_NAME},
            {"custom5", WSProfileAttributeID.WSP_DOC_CUSTOM_05},
            {"custom5_description", WSProfileAttributeID.WSP_DOC_CUSTOM_05_NAME},
            {"custom6", WSProfileAttributeID.WSP_DOC_CUSTOM_06},
            {"custom6_description", WSProfileAttributeID.WSP_DOC_CUSTOM_06_NAME},
            {"custom7", WSProfileAttributeID.WSP_DOC_CUSTOM_07},
            {"custom7_description", WSProfileAttributeID.WSP_DOC_CUSTOM_07_NAME},
            {"custom8", WSProfileAttributeID.WSP_DOC_CUSTOM_08},
            {"custom8_description", WSProfileAttributeID.WSP_DOC_CUSTOM_08_NAME},
            {"custom9", WSProfileAttributeID.WSP_DOC_CUSTOM_09},
            {"custom9_description", WSProfileAttributeID.WSP_DOC_CUSTOM_09_NAME},
            {"custom10", WSProfileAttributeID.WSP_DOC_CUSTOM_10},
            {"custom10_description", WSProfileAttributeID.WSP_DOC_CUSTOM_10_NAME},
            {"custom11", WSProfileAttributeID.WSP_DOC_CUSTOM_11},
            {"custom11_description", WSProfileAttributeID.WSP_DOC_CUSTOM_11_NAME},
            {"custom12", WSProfileAttributeID.WSP_DOC_CUSTOM_12},
            {"custom12_description", WSProfileAttributeID.WSP_DOC_CUSTOM_12_NAME},
            {"custom13", WSProfileAttributeID.WSP_DOC_CUSTOM_13},
            {"custom14", WSProfileAttributeID.WSP_DOC_CUSTOM_14},
            {"custom15", WSProfileAttributeID.WSP_DOC_CUSTOM_15},
            {"custom16", WSProfileAttributeID.WSP_DOC_CUSTOM_16},
            {"custom17", WSProfileAttributeID.WSP_DOC_CUSTOM_17},
            {"custom18", WSProfileAttributeID.WSP_DOC_CUSTOM_18},
            {"custom19", WSProfileAttributeID.WSP_DOC_CUSTOM_19},
            {"custom20", WSProfileAttributeID.WSP_DOC_CUSTOM_20},
            {"custom21", WSProfileAttributeID.WSP_DOC_CUSTOM_21},
            {"custom22", WSProfileAttributeID.WSP_DOC_CUSTOM_22},
            {"custom23", WSProfileAttributeID.WSP_DOC_CUSTOM_23},
            {"custom24", WSProfileAttributeID.WSP_DOC_CUSTOM_24},
            {"custom25", WSProfileAttributeID.WSP_DOC_CUSTOM_25},
            {"custom26", WSProfileAttributeID.WSP_DOC_CUSTOM_26},
            {"custom27", WSProfileAttributeID.WSP_DOC_CUSTOM_27},
            {"custom28", WSProfileAttributeID.WSP_DOC_CUSTOM_28},
            {"custom29", WSProfileAttributeID.WSP_DOC_CUSTOM_29},
            {"custom29_description", WSProfileAttributeID.WSP_DOC_CUSTOM_29_NAME},
            {"custom30", WSProfileAttributeID.WSP_DOC_CUSTOM_30},
            {"custom30_description", WSProfileAttributeID.WSP_DOC_CUSTOM_30_NAME},
            {"custom31", WSProfileAttributeID.WSP_DOC_CUSTOM_31},

            {"name", WSProfileAttributeID.WSP_DOC_NAME},
            {"description", WSProfileAttributeID.WSP_DOC_DESCRIPTION},
            {"comment", WSProfileAttributeID.WSP_DOC_COMMENT},
            {"workspace_id", WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER_ID},
            {"activity_date", WSProfileAttributeID.WSP_DOC_ACTIVITY_DATE},
            {"create_date", WSProfileAttributeID.WSP_DOC_CREATE_DATE},
            {"database", WSProfileAttributeID.WSP_DOC_DATABASE},
            {"default_security", WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY},
            {"document_number", WSProfileAttributeID.WSP_DOC_DOCNUM},
            {"edit_date", WSProfileAttributeID.WSP_DOC_EDIT_DATE},
            {"edit_profile_date", WSProfileAttributeID.WSP_DOC_EDIT_PROFILE_DATE},
            {"extension", WSProfileAttributeID.WSP_DOC_EXTENSION},
            {"has_attachment", WSProfileAttributeID.WSP_DOC_IS_CONTAINER},
            {"in_use_by", WSProfileAttributeID.WSP_DOC_IN_USE_BY},
            {"is_external", WSProfileAttributeID.WSP_DOC_IS_EXTERNAL},
            {"in_use_by_description", WSProfileAttributeID.WSP_DOC_IN_USE_BY_NAME},
            {"is_archived", WSProfileAttributeID.WSP_DOC_IS_ARCHIVED},
            {"is_checked_out", WSProfileAttributeID.WSP_DOC_IS_CHECKED_OUT},
            {"is_declared", WSProfileAttributeID.WSP_DOC_IS_RECORD},
            {"is_in_use", WSProfileAttributeID.WSP_DOC_IS_IN_USE},
            {"is_related", WSProfileAttributeID.WSP_DOC_IS_RELATED},
            {"last_user", WSProfileAttributeID.WSP_DOC_LAST_USER},
            {"last_user_description", WSProfileAttributeID.WSP_DOC_LAST_USER_NAME},
            {"retain_days", WSProfileAttributeID.WSP_DOC_RETAIN_DAYS},
            {"size", WSProfileAttributeID.WSP_DOC_SIZE},
            {"version", WSProfileAttributeID.WSP_DOC_VERSION},
            {"workspace_name", WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER},
            {"lock_type", WSProfileAttributeID.WSP_DOC_MANAGED_STATE}
        };

        /// <summary>
        /// Name table for email items. It adds the six message fields "from", "to", "cc", "bcc",
        /// "sent_date" and "received_date". WSP_DOC_DESCRIPTION is reached only through "subject",
        /// because there is no "description" key. It also drops "workspace_id", "activity_date" and
        /// "lock_type", which the document table has. Entry order differs from the document table,
        /// but that does not change any keyed lookup.
        /// </summary>
        public static Dictionary<string, WSProfileAttributeID> SEMailProfileMapping { get; } = new Dictionary<string, WSProfileAttributeID>
        {
             {"author", WSProfileAttributeID.WSP_DOC_AUTHOR},
            {"author_description", WSProfileAttributeID.WSP_DOC_AUTHOR_NAME},
            {"from", WSProfileAttributeID.WSP_EMAIL_FROM},
            {"to", WSProfileAttributeID.WSP_EMAIL_TO},
            {"cc", WSProfileAttributeID.WSP_EMAIL_CC},
            {"bcc", WSProfileAttributeID.WSP_EMAIL_BCC},
            {"class", WSProfileAttributeID.WSP_DOC_CLASS_ID},
            {"class_description", WSProfileAttributeID.WSP_DOC_CLASS_NAME},
            {"subclass", WSProfileAttributeID.WSP_DOC_SUBCLASS_ID},
            {"subclass_description", WSProfileAttributeID.WSP_DOC_SUBCLASS_NAME},
            {"type", WSProfileAttributeID.WSP_DOC_TYPE_ID},
            {"type_description", WSProfileAttributeID.WSP_DOC_TYPE_NAME},
            {"operator", WSProfileAttributeID.WSP_DOC_OPERATOR},
            {"operator_description", WSProfileAttributeID.WSP_DOC_OPERATOR_NAME},
            {"owner", WSProfileAttributeID.WSP_DOC_OWNER},
            {"owner_description", WSProfileAttributeID.WSP_DOC_OWNER_NAME},

            {"custom1", WSProfileAttributeID.WSP_DOC_CUSTOM_01},
            {"custom1_description", WSProfileAttributeID.WSP_DOC_CUSTOM_01_NAME},
            {"custom2", WSProfileAttributeID.WSP_DOC_CUSTOM_02},
            {"custom2_description", WSProfileAttributeID.WSP_DOC_CUSTOM_02_NAME},
            {"custom3", WSProfileAttributeID.WSP_DOC_CUSTOM_03},
            {"custom3_description", WSProfileAttributeID.WSP_DOC_CUSTOM_03_NAME},
            {"custom4", WSProfileAttributeID.WSP_DOC_CUSTOM_04},
            {"custom4_description", WSProfileAttributeID.WSP_DOC_CUSTOM_04_NAME},
            {"custom5", WSProfileAttributeID.WSP_DOC_CUSTOM_05},
            {"custom5_description", WSProfileAttributeID.WSP_DOC_CUSTOM_05_NAME},
            {"custom6", WSProfileAttributeID.WSP_DOC_CUSTOM_06},
            {"custom6_description", WSProfileAttributeID.WSP_DOC_CUSTOM_06_NAME},
            {"custom7", WSProfileAttributeID.WSP_DOC_CUSTOM_07},
            {"custom7_description", WSProfileAttributeID.WSP_DOC_CUSTOM_07_NAME},
            {"custom8", WSProfileAttributeID.WSP_DOC_CUSTOM_08},
            {"custom8_description", WSProfileAttributeID.WSP_DOC_CUSTOM_08_NAME},
            {"custom9", WSProfileAttributeID.WSP_DOC_CUSTOM_09},
            {"custom9_description", WSProfileAttributeID.WSP_DOC_CUSTOM_09_NAME},
            {"custom10", WSProfileAttributeID.WSP_DOC_CUSTOM_10},
            {"custom10_description", WSProfileAttributeID.WSP_DOC_CUSTOM_10_NAME},
            {"custom11", WSProfileAttributeID.WSP_DOC_CUSTOM_11},
            {"custom11_description", WSProfileAttributeID.WSP_DOC_CUSTOM_11_NAME},
            {"custom12", WSProfileAttributeID.WSP_DOC_CUSTOM_12},
            {"custom12_description", WSProfileAttributeID.WSP_DOC_CUSTOM_12_NAME},
            {"custom13", WSProfileAttributeID.WSP_DOC_CUSTOM_13},
            {"custom14", WSProfileAttributeID.WSP_DOC_CUSTOM_14},
            {"custom15", WSProfileAttributeID.WSP_DOC_CUSTOM_15},
            {"custom16", WSProfileAttributeID.WSP_DOC_CUSTOM_16},
            {"custom17", WSProfileAttributeID.WSP_DOC_CUSTOM_17},
            {"custom18", WSProfileAttributeID.WSP_DOC_CUSTOM_18},
            {"custom19", WSProfileAttributeID.WSP_DOC_CUSTOM_19},
            {"custom20", WSProfileAttributeID.WSP_DOC_CUSTOM_20},
            {"custom21", WSProfileAttributeID.WSP_DOC_CUSTOM_21},
            {"custom22", WSProfileAttributeID.WSP_DOC_CUSTOM_22},
            {"custom23", WSProfileAttributeID.WSP_DOC_CUSTOM_23},
            {"custom24", WSProfileAttributeID.WSP_DOC_CUSTOM_24},
            {"custom25", WSProfileAttributeID.WSP_DOC_CUSTOM_25},
            {"custom26", WSProfileAttributeID.WSP_DOC_CUSTOM_26},
            {"custom27", WSProfileAttributeID.WSP_DOC_CUSTOM_27},
            {"custom28", WSProfileAttributeID.WSP_DOC_CUSTOM_28},
            {"custom29", WSProfileAttributeID.WSP_DOC_CUSTOM_29},
            {"custom29_description", WSProfileAttributeID.WSP_DOC_CUSTOM_29_NAME},
            {"custom30", WSProfileAttributeID.WSP_DOC_CUSTOM_30},
            {"custom30_description", WSProfileAttributeID.WSP_DOC_CUSTOM_30_NAME},
            {"custom31", WSProfileAttributeID.WSP_DOC_CUSTOM_31},

            {"name", WSProfileAttributeID.WSP_DOC_NAME},
            {"comment", WSProfileAttributeID.WSP_DOC_COMMENT},
            {"create_date", WSProfileAttributeID.WSP_DOC_CREATE_DATE},
            {"database", WSProfileAttributeID.WSP_DOC_DATABASE},
            {"default_security", WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY},
            {"document_number", WSProfileAttributeID.WSP_DOC_DOCNUM},
            {"edit_date", WSProfileAttributeID.WSP_DOC_EDIT_DATE},
            {"edit_profile_date", WSProfileAttributeID.WSP_DOC_EDIT_PROFILE_DATE},
            {"extension", WSProfileAttributeID.WSP_DOC_EXTENSION},
            {"has_attachment", WSProfileAttributeID.WSP_DOC_IS_CONTAINER},
            {"in_use_by", WSProfileAttributeID.WSP_DOC_IN_USE_BY},
            {"is_external", WSProfileAttributeID.WSP_DOC_IS_EXTERNAL},
            {"in_use_by_description", WSProfileAttributeID.WSP_DOC_IN_USE_BY_NAME},
            {"is_archived", WSProfileAttributeID.WSP_DOC_IS_ARCHIVED},
            {"is_checked_out", WSProfileAttributeID.WSP_DOC_IS_CHECKED_OUT},
            {"is_declared", WSProfileAttributeID.WSP_DOC_IS_RECORD},
            {"is_in_use", WSProfileAttributeID.WSP_DOC_IS_IN_USE},
            {"is_related", WSProfileAttributeID.WSP_DOC_IS_RELATED},
            {"last_user", WSProfileAttributeID.WSP_DOC_LAST_USER},
            {"last_user_description", WSProfileAttributeID.WSP_DOC_LAST_USER_NAME},
            {"received_date", WSProfileAttributeID.WSP_EMAIL_RECEIVED_DATE},
            {"retain_days", WSProfileAttributeID.WSP_DOC_RETAIN_DAYS},
            {"sent_date", WSProfileAttributeID.WSP_EMAIL_SENT_DATE},
            {"size", WSProfileAttributeID.WSP_DOC_SIZE},
            {"subject", WSProfileAttributeID.WSP_DOC_DESCRIPTION},
            {"version", WSProfileAttributeID.WSP_DOC_VERSION},
            {"workspace_name", WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER}
        };

        /// <summary>
        /// Identifier list for folders: 10 entries, all of them values of SFolderProfileMapping and
        /// in the same order. The map has 13 entries, and the three extra ones,
        /// WSP_DOC_HAS_SUBFOLDERS, WSP_DOC_HAS_DOCUMENTS and WSP_DOC_DATABASE, are not in this
        /// list. Any code that walks this list therefore never reaches those three. Because the
        /// List is mutable and shared, an Add or Remove by one caller is seen by every other
        /// caller.
        /// </summary>
        public static List<WSProfileAttributeID> ListFolderProfile { get; } = new List<WSProfileAttributeID>{
            WSProfileAttributeID.WSP_DOC_ACTIVITY_DATE,
            WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY,
            WSProfileAttributeID.WSP_DOC_EDIT_DATE,
            WSProfileAttributeID.WSP_WORK_EMAIL,
            WSProfileAttributeID.WSP_DOC_NAME,
            WSProfileAttributeID.WSP_DOC_OWNER,
            WSProfileAttributeID.WSP_DOC_OWNER_NAME,
            WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER_ID,
            WSProfileAttributeID.WSP_DOC_IS_EXTERNAL,
            WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER
        };

        /// <summary>
        /// Name table for folders, keyed the same way as the document table. Here "email" gives
        /// WSP_WORK_EMAIL. "has_subfolders" and "has_documents" appear in this table and in no
        /// other shown table. A folder name lookup for a document-only key such as "version" finds
        /// nothing.
        /// </summary>
        public static Dictionary<string, WSProfileAttributeID> SFolderProfileMapping { get; } = new Dictionary<string, WSProfileAttributeID>
        {
            {"activity_date", WSProfileAttributeID.WSP_DOC_ACTIVITY_DATE},
            {"default_security", WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY},
            {"edit_date", WSProfileAttributeID.WSP_DOC_EDIT_DATE},
            {"email", WSProfileAttributeID.WSP_WORK_EMAIL},
            {"has_subfolders", WSProfileAttributeID.WSP_DOC_HAS_SUBFOLDERS},
            {"has_documents", WSProfileAttributeID.WSP_DOC_HAS_DOCUMENTS},
            {"name", WSProfileAttributeID.WSP_DOC_NAME},
            {"owner", WSProfileAttributeID.WSP_DOC_OWNER},
            {"owner_description", WSProfileAttributeID.WSP_DOC_OWNER_NAME},
            {"workspace_id", WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER_ID},
            {"is_external", WSProfileAttributeID.WSP_DOC_IS_EXTERNAL},
            {"workspace_name", WSProfileAttributeID.WSP_DOC_PARENT_CONTAINER},
            {"database", WSProfileAttributeID.WSP_DOC_DATABASE}
        };

        /// <summary>
        /// Identifier list for custom objects: 4 entries, the first four values of
        /// SCustomProfileMapping in the same order. The custom1 and custom2 identifiers and their
        /// _NAME partners are in the map but not in this list, so code that walks this list skips
        /// them.
        /// </summary>
        public static List<WSProfileAttributeID> ListCustomProfile { get; } = new List<WSProfileAttributeID>{
            WSProfileAttributeID.WSP_DOC_ACTIVITY_DATE,
            WSProfileAttributeID.WSP_DOC_DATABASE,
            WSProfileAttributeID.WSP_DOC_DESCRIPTION,
            WSProfileAttributeID.WSP_DOC_ISHCUSTOM_WSID
        };
        /// <summary>
        /// Name table for custom objects: 8 entries. "id" gives WSP_DOC_ISHCUSTOM_WSID, the same
        /// pairing the master table has. Only custom1 and custom2, with their descriptions, are
        /// mapped, so a lookup for "custom3" finds nothing here even though the document and
        /// workspace tables have it.
        /// </summary>
        public static Dictionary<string, WSProfileAttributeID> SCustomProfileMapping { get; } = new Dictionary<string, WSProfileAttributeID>
        {
            {"activity_date", WSProfileAttributeID.WSP_DOC_ACTIVITY_DATE},
            {"database", WSProfileAttributeID.WSP_DOC_DATABASE},
            {"description", WSProfileAttributeID.WSP_DOC_DESCRIPTION},
            {"id", WSProfileAttributeID.WSP_DOC_ISHCUSTOM_WSID},
            {"custom1", WSProfileAttributeID.WSP_DOC_CUSTOM_01},
            {"custom1_description", WSProfileAttributeID.WSP_DOC_CUSTOM_01_NAME},
            {"custom2", WSProfileAttributeID.WSP_DOC_CUSTOM_02},
            {"custom2_description", WSProfileAttributeID.WSP_DOC_CUSTOM_02_NAME}
        };

        /// <summary>
        /// Identifier list for workspace shortcuts: 5 entries that match, one for one and in the
        /// same order, the values of SWorkspaceShortcutProfileMapping. An identifier added to one
        /// of the two should be added to the other to keep them in step.
        /// </summary>
        public static List<WSProfileAttributeID> ListWorkspaceShortcutProfile { get; } = new List<WSProfileAttributeID>{
            WSProfileAttributeID.WSP_DOC_EDIT_DATE,
            WSProfileAttributeID.WSP_DOC_NAME,
            WSProfileAttributeID.WSP_DOC_OWNER,
            WSProfileAttributeID.WSP_DOC_OWNER_NAME,
            WSProfileAttributeID.WSP_DOC_DATABASE
        };

        /// <summary>
        /// Name table for workspace shortcuts: edit date, name, owner with its description, and
        /// database. Keys follow the same spelling as the workspace table, so the same field name
        /// resolves to the same identifier in both.
        /// </summary>
        public static Dictionary<string, WSProfileAttributeID> SWorkspaceShortcutProfileMapping { get; } = new Dictionary<string, WSProfileAttributeID>
        {
            {"edit_date", WSProfileAttributeID.WSP_DOC_EDIT_DATE},
            {"name", WSProfileAttributeID.WSP_DOC_NAME},
            {"owner", WSProfileAttributeID.WSP_DOC_OWNER},
            {"owner_description", WSProfileAttributeID.WSP_DOC_OWNER_NAME},
            {"database", WSProfileAttributeID.WSP_DOC_DATABASE}
        };

        /// <summary>
        /// Identifier list for document shortcuts: 5 entries that match, in the same order, the
        /// values of SDocumentShortcutProfileMapping. It includes the document number and version,
        /// which the workspace shortcut list does not.
        /// </summary>
        public static List<WSProfileAttributeID> ListDocumentShortcutProfile { get; } = new List<WSProfileAttributeID>{
            WSProfileAttributeID.WSP_DOC_DOCNUM,
            WSProfileAttributeID.WSP_DOC_NAME,
            WSProfileAttributeID.WSP_DOC_VERSION,
            WSProfileAttributeID.WSP_DOC_DATABASE,
            WSProfileAttributeID.WSP_DOC_TYPE_ID
        };

        /// <summary>
        /// Name table for document shortcuts. "type" gives WSP_DOC_TYPE_ID, the identifier itself
        /// and not its _NAME partner, so there is no "type_description" lookup for shortcuts.
        /// </summary>
        public static Dictionary<string, WSProfileAttributeID> SDocumentShortcutProfileMapping { get; } = new Dictionary<string, WSProfileAttributeID>
        {
            {"document_number", WSProfileAttributeID.WSP_DOC_DOCNUM},
            {"name", WSProfileAttributeID.WSP_DOC_NAME},
            {"version", WSProfileAttributeID.WSP_DOC_VERSION},
            {"database", WSProfileAttributeID.WSP_DOC_DATABASE},
            {"type", WSProfileAttributeID.WSP_DOC_TYPE_ID}
        };

        /// <summary>
        /// Identifier list for workspaces: 55 entries. It has 11 general identifiers, then custom
        /// 01 to 12 with their _NAME partners (24), custom 13 to 28 without names (16), and custom
        /// 29 and 30 with names (4), giving 11 + 24 + 16 + 4 = 55. It stops before custom 31 and
        /// omits WSP_DOC_DESCRIPTION, both of which are handled differently in the other tables.
        /// </summary>
        public static List<WSProfileAttributeID> ListWorkspaceProfile { get; } = new List<WSProfileAttributeID>{
            WSProfileAttributeID.WSP_DOC_ACTIVITY_DATE,
            WSProfileAttributeID.WSP_DOC_CREATE_DATE,
            WSProfileAttributeID.WSP_DOC_DATABASE,
            WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY,
            WSProfileAttributeID.WSP_DOC_EDIT_DATE,
            WSProfileAttributeID.WSP_DOC_NAME,
            WSProfileAttributeID.WSP_DOC_OWNER,
            WSProfileAttributeID.WSP_DOC_IS_EXTERNAL,
            WSProfileAttributeID.WSP_DOC_OWNER_NAME,
            WSProfileAttributeID.WSP_DOC_SUBCLASS_ID,
            WSProfileAttributeID.WSP_DOC_SUBCLASS_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_01,
            WSProfileAttributeID.WSP_DOC_CUSTOM_01_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_02,
            WSProfileAttributeID.WSP_DOC_CUSTOM_02_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_03,
            WSProfileAttributeID.WSP_DOC_CUSTOM_03_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_04,
            WSProfileAttributeID.WSP_DOC_CUSTOM_04_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_05,
            WSProfileAttributeID.WSP_DOC_CUSTOM_05_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_06,
            WSProfileAttributeID.WSP_DOC_CUSTOM_06_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_07,
            WSProfileAttributeID.WSP_DOC_CUSTOM_07_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_08,
            WSProfileAttributeID.WSP_DOC_CUSTOM_08_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_09,
            WSProfileAttributeID.WSP_DOC_CUSTOM_09_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_10,
            WSProfileAttributeID.WSP_DOC_CUSTOM_10_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_11,
            WSProfileAttributeID.WSP_DOC_CUSTOM_11_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_12,
            WSProfileAttributeID.WSP_DOC_CUSTOM_12_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_13,
            WSProfileAttributeID.WSP_DOC_CUSTOM_14,
            WSProfileAttributeID.WSP_DOC_CUSTOM_15,
            WSProfileAttributeID.WSP_DOC_CUSTOM_16,
            WSProfileAttributeID.WSP_DOC_CUSTOM_17,
            WSProfileAttributeID.WSP_DOC_CUSTOM_18,
            WSProfileAttributeID.WSP_DOC_CUSTOM_19,
            WSProfileAttributeID.WSP_DOC_CUSTOM_20,
            WSProfileAttributeID.WSP_DOC_CUSTOM_21,
            WSProfileAttributeID.WSP_DOC_CUSTOM_22,
            WSProfileAttributeID.WSP_DOC_CUSTOM_23,
            WSProfileAttributeID.WSP_DOC_CUSTOM_24,
            WSProfileAttributeID.WSP_DOC_CUSTOM_25,
            WSProfileAttributeID.WSP_DOC_CUSTOM_26,
            WSProfileAttributeID.WSP_DOC_CUSTOM_27,
            WSProfileAttributeID.WSP_DOC_CUSTOM_28,
            WSProfileAttributeID.WSP_DOC_CUSTOM_29,
            WSProfileAttributeID.WSP_DOC_CUSTOM_29_NAME,
            WSProfileAttributeID.WSP_DOC_CUSTOM_30,
            WSProfileAttributeID.WSP_DOC_CUSTOM_30_NAME
        };

        /// <summary>
        /// Name table for workspaces: 56 entries, one more than ListWorkspaceProfile because it
        /// also maps "description" to WSP_DOC_DESCRIPTION. Its 44 custom entries mirror the list
        /// and end at custom30, unlike the document and email tables, which go on to "custom31". So
        /// a workspace lookup for "custom31" finds nothing. Keys follow the document naming, for
        /// example "subclass" and "subclass_description".
        /// </summary>
        public static Dictionary<string, WSProfileAttributeID> SWorkspaceProfileMapping { get; } = new Dictionary<string, WSProfileAttributeID>
        {
            {"activity_date", WSProfileAttributeID.WSP_DOC_ACTIVITY_DATE},
            {"create_date", WSProfileAttributeID.WSP_DOC_CREATE_DATE},
            {"database", WSProfileAttributeID.WSP_DOC_DATABASE},
            {"default_security", WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY},
            {"edit_date", WSProfileAttributeID.WSP_DOC_EDIT_DATE},
            {"name", WSProfileAttributeID.WSP_DOC_NAME},
            {"owner", WSProfileAttributeID.WSP_DOC_OWNER},
            {"is_external", WSProfileAttributeID.WSP_DOC_IS_EXTERNAL},
            {"owner_description", WSProfileAttributeID.WSP_DOC_OWNER_NAME},
            {"subclass", WSProfileAttributeID.WSP_DOC_SUBCLASS_ID},
            {"subclass_description", WSProfileAttributeID.WSP_DOC_SUBCLASS_NAME},
            {"description", WSProfileAttributeID.WSP_DOC_DESCRIPTION},
            {"custom1", WSProfileAttributeID.WSP_DOC_CUSTOM_01},
            {"custom1_description", WSProfileAttributeID.WSP_DOC_CUSTOM_01_NAME},
            {"custom2", WSProfileAttributeID.WSP_DOC_CUSTOM_02},
            {"custom2_description", WSProfileAttributeID.WSP_DOC_CUSTOM_02_NAME},
            {"custom3", WSProfileAttributeID.WSP_DOC_CUSTOM_03},
            {"custom3_description", WSProfileAttributeID.WSP_DOC_CUSTOM_03_NAME},
            {"custom4", WSProfileAttributeID.WSP_DOC_CUSTOM_04},
            {"custom4_description", WSProfileAttributeID.WSP_DOC_CUSTOM_04_NAME},
            {"custom5", WSProfileAttributeID.WSP_DOC_CUSTOM_05},
            {"custom5_description", WSProfileAttributeID.WSP_DOC_CUSTOM_05_NAME},
            {"custom6", WSProfileAttributeID.WSP_DOC_CUSTOM_06},
            {"custom6_description", WSProfileAttributeID.WSP_DOC_CUSTOM_06_NAME},
            {"custom7", WSProfileAttributeID.WSP_DOC_CUSTOM_07},
            {"custom7_description", WSProfileAttributeID.WSP_DOC_CUSTOM_07_NAME},
            {"custom8", WSProfileAttributeID.WSP_DOC_CUSTOM_08},
            {"custom8_description", WSProfileAttributeID.WSP_DOC_CUSTOM_08_NAME},
            {"custom9", WSProfileAttributeID.WSP_DOC_CUSTOM_09},
            {"custom9_description", WSProfileAttributeID.WSP_DOC_CUSTOM_09_NAME},
            {"custom10", WSProfileAttributeID.WSP_DOC_CUSTOM_10},
            {"custom10_description", WSProfileAttributeID.WSP_DOC_CUSTOM_10_NAME},
            {"custom11", WSProfileAttributeID.WSP_DOC_CUSTOM_11},
            {"custom11_description", WSProfileAttributeID.WSP_DOC_CUSTOM_11_NAME},
            {"custom12", WSProfileAttributeID.WSP_DOC_CUSTOM_12},
            {"custom12_description", WSProfileAttributeID.WSP_DOC_CUSTOM_12_NAME},
            {"custom13", WSProfileAttributeID.WSP_DOC_CUSTOM_13},
            {"custom14", WSProfileAttributeID.WSP_DOC_CUSTOM_14},
            {"custom15", WSProfileAttributeID.WSP_DOC_CUSTOM_15},
            {"custom16", WSProfileAttributeID.WSP_DOC_CUSTOM_16},
            {"custom17", WSProfileAttributeID.WSP_DOC_CUSTOM_17},
            {"custom18", WSProfileAttributeID.WSP_DOC_CUSTOM_18},
            {"custom19", WSProfileAttributeID.WSP_DOC_CUSTOM_19},
            {"custom20", WSProfileAttributeID.WSP_DOC_CUSTOM_20},
            {"custom21", WSProfileAttributeID.WSP_DOC_CUSTOM_21},
            {"custom22", WSProfileAttributeID.WSP_DOC_CUSTOM_22},
            {"custom23", WSProfileAttributeID.WSP_DOC_CUSTOM_23},
            {"custom24", WSProfileAttributeID.WSP_DOC_CUSTOM_24},
            {"custom25", WSProfileAttributeID.WSP_DOC_CUSTOM_25},
            {"custom26", WSProfileAttributeID.WSP_DOC_CUSTOM_26},
            {"custom27", WSProfileAttributeID.WSP_DOC_CUSTOM_27},
            {"custom28", WSProfileAttributeID.WSP_DOC_CUSTOM_28},
            {"custom29", WSProfileAttributeID.WSP_DOC_CUSTOM_29},
            {"custom29_description", WSProfileAttributeID.WSP_DOC_CUSTOM_29_NAME},
            {"custom30", WSProfileAttributeID.WSP_DOC_CUSTOM_30},
            {"custom30_description", WSProfileAttributeID.WSP_DOC_CUSTOM_30_NAME}
        };
    }
}
