/*
 * Holds a document profile as a hashtable of attribute values keyed by WSProfileAttributeID, with
 * typed properties that read and write that table through converting helpers. Profiles come either
 * from JSON text or from a REST contract serialized to JSON. Load copies every field that
 * MasterProfileMapping lists into the table and reads a few more fields directly into plain
 * properties. The getters turn missing or unconvertible values into an empty string, 0, false or
 * DateTime.MinValue rather than failing. DocNum and VersionNumber fall back to base-class numbers
 * when they are unset.
 */
using System;
using System.Collections;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json.Linq;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// A document profile: attribute values by attribute id, filled from the server's JSON (field
    /// names as MasterProfileMapping.SDocumentProfileMapping lists them).
    /// </summary>
    [Serializable]
    public class WDocument : WObjectBase, IWDocument
    {
        /// <summary>
        /// Keys are WSProfileAttributeID values. Values are JSON primitives after Load, or typed
        /// values from the setters. Hashtable returns null for an absent key, and every getter
        /// relies on that.
        /// </summary>
        protected Hashtable m_Fields = new Hashtable();

        public WDocument()
        {
            // Every profile starts as a plain document; Load turns it into an email only when the
            // JSON says so.
            WSType = WSTypes.Document;
        }

        /// <summary>
        /// json is a document profile, bare or under "data"; invalid JSON leaves an empty profile.
        /// </summary>
        public WDocument(string json, string serverName = null, string url = null) : this()
        {
            // ServerName is set before Load, so it survives an empty or invalid json string.
            ServerName = serverName;
            Load(json, url);
        }

        /// <summary>
        /// input is a profile contract of the REST services (e.g. DocProfile).
        /// </summary>
        public WDocument(object input, string serverUrl) : this()
        {
            // Unlike the string constructor, this one sets no ServerName; serverUrl is used only
            // for the internal id. A null input leaves an empty profile.
            if (input != null)
            {
                Load(WRestJsonConvert.ToJsonString(input), serverUrl);
            }
        }

        private void Load(string json, string url)
        {
            JToken token;
            try
            {
                // An empty string skips parsing. A parse error is logged and leaves the profile
                // empty.
                token = string.IsNullOrEmpty(json) ? null : JToken.Parse(json);
            }
            catch (Exception e)
            {
                Log.Warn("not a valid document profile: " + e.Message);
                return;
            }

            // Example: {"data":{"id":"1"}} uses the inner object, and {"id":"1"} is used as it is;
            // when data is absent or not an object, the top-level object is used.
            token = token?["data"] is JObject data ? data : token as JObject;
            if (token == null)
            {
                return;
            }

            // Only mapped fields reach the table, and missing fields or JSON nulls leave no entry.
            foreach (var pair in MasterProfileMapping.SDocumentProfileMapping)
            {
                var value = token[pair.Key];
                if (value != null && value.Type != JTokenType.Null)
                {
                    // Primitive JSON values are stored as their raw .NET value. Objects and arrays
                    // are stored as their JSON text, so the table never holds a JToken.
                    SetAttributeByID(pair.Value, (value as JValue ?? new JValue(value.ToString())).Value);
                }
            }

            content_type = (string)token["content_type"];
            IWL = (string)token["iwl"];
            // parent_id takes precedence; folder_id is used only when parent_id is absent or null.
            Parent_ID = (string)token["parent_id"] ?? (string)token["folder_id"];
            FilePath = (string)token["file_path"];
            // Only "email", in any letter case, changes the type; any other wstype keeps Document.
            if (string.Equals((string)token["wstype"], "email", StringComparison.OrdinalIgnoreCase))
            {
                WSType = WSTypes.Email;
            }

            string id = (string)token["id"];
            string database = (string)token["database"];
            // An empty database or id keeps whatever the base object already holds.
            if (!string.IsNullOrEmpty(database))
            {
                Database = database;
            }

            if (!string.IsNullOrEmpty(id))
            {
                ID = id;
            }

            // The internal id needs both the url and the final ID, which may come from the base
            // object, so it is computed last.
            if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(ID))
            {
                InternalID = new InternalUtil().GetInternalID(url, ID);
            }
        }

        public WSTypes WSType { get; set; }

        /// <summary>
        /// Read-only mirror of WSType; both always give the same value.
        /// </summary>
        public WSTypes ObjectType => WSType;

        public WSAccessRights EffectiveRights { get; set; }

        /// <summary>
        /// Looked up through the server manager on every access, not cached.
        /// </summary>
        public IWWeldaVoServer Server => WServerMgr.Instance.GetServer(this);

        public virtual void SetAttributeByID(WSProfileAttributeID Attribute, object pVal)
        {
            // Replaces any earlier value. A null value is stored under the key, and the getters
            // treat it the same as absence.
            m_Fields[Attribute] = pVal;
        }

        public virtual object GetAttributeValueByID(WSProfileAttributeID Attribute)
        {
            return m_Fields[Attribute];
        }

        /// <summary>
        /// Takes over every attribute value the other profile holds.
        /// </summary>
        public void UpdatePropertyByProfile(IWDocument profile)
        {
            // Only values from another WDocument are copied; other IWDocument implementations
            // change nothing. Keys the other profile lacks keep their current values, and plain
            // properties such as FilePath, IWL or Parent_ID are not copied.
            if (profile is WDocument other)
            {
                foreach (DictionaryEntry entry in other.m_Fields)
                {
                    m_Fields[entry.Key] = entry.Value;
                }
            }
        }

        private string GetString(WSProfileAttributeID id)
        {
            var value = GetAttributeValueByID(id);
            // A missing value reads as an empty string, never null.
            return value == null ? string.Empty : Convert.ToString(value);
        }

        private long GetLong(WSProfileAttributeID id)
        {
            var value = GetAttributeValueByID(id);
            try
            {
                // Null and empty strings give 0, and non-numeric text gives 0 through the catch.
                // Example: "42" gives 42, "abc" gives 0, and a stored double 3.7 is rounded to 4
                // by Convert.
                return value == null || value as string == string.Empty ? 0 : Convert.ToInt64(value);
            }
            catch (FormatException)
            {
                return 0;
            }
        }

        private bool GetBool(WSProfileAttributeID id)
        {
            var value = GetAttributeValueByID(id);
            // A stored bool is returned unchanged. Anything else is true only when its text parses
            // as the boolean true: "True" or "true" give true, while "1" or "yes" give false.
            return value != null && (value is bool b ? b : bool.TryParse(value.ToString(), out b) && b);
        }

        private DateTime GetDate(WSProfileAttributeID id)
        {
            var value = GetAttributeValueByID(id);
            // A stored DateTime is returned unchanged. Text is parsed with the invariant culture
            // and round-trip kind; anything else, or a missing value, gives DateTime.MinValue.
            if (value is DateTime date)
            {
                return date;
            }

            return value != null && DateTime.TryParse(value.ToString(), System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.RoundtripKind, out date) ? date : DateTime.MinValue;
        }

        public string Name { get => GetString(WSProfileAttributeID.WSP_DOC_NAME); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_NAME, value); }

        public string Description { get => GetString(WSProfileAttributeID.WSP_DOC_DESCRIPTION); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_DESCRIPTION, value); }

        public string Class { get => GetString(WSProfileAttributeID.WSP_DOC_CLASS_ID); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_CLASS_ID, value); }

        public string Type { get => GetString(WSProfileAttributeID.WSP_DOC_TYPE_ID); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_TYPE_ID, value); }

        public string DocExtension { get => GetString(WSProfileAttributeID.WSP_DOC_EXTENSION); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_EXTENSION, value); }

        public string content_type { get; set; }

        public long DocNum
        {
            // An unset number falls back to BaseNumber. A stored but non-numeric value gives 0,
            // not the fallback.
            get => GetAttributeValueByID(WSProfileAttributeID.WSP_DOC_DOCNUM) != null ? GetLong(WSProfileAttributeID.WSP_DOC_DOCNUM) : BaseNumber;
            set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_DOCNUM, value);
        }

        public long VersionNumber
        {
            // Same rule as DocNum, with BaseVersion as the fallback.
            get => GetAttributeValueByID(WSProfileAttributeID.WSP_DOC_VERSION) != null ? GetLong(WSProfileAttributeID.WSP_DOC_VERSION) : BaseVersion;
            set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_VERSION, value);
        }

        public long Size { get => GetLong(WSProfileAttributeID.WSP_DOC_SIZE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_SIZE, value); }

        public int IsLatest { get; set; }

        public string IWL { get; set; }

        public string VirtualID { get; set; }

        public string Parent_ID { get; set; }

        public string DefaultSecurity { get => GetString(WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_DEFAULT_SECURITY, value); }

        public string FilePath { get; set; }

        public DateTime CreateDate { get => GetDate(WSProfileAttributeID.WSP_DOC_CREATE_DATE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_CREATE_DATE, value); }

        public DateTime EditDate { get => GetDate(WSProfileAttributeID.WSP_DOC_EDIT_DATE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_EDIT_DATE, value); }

        public DateTime EditProfileTime { get => GetDate(WSProfileAttributeID.WSP_DOC_EDIT_PROFILE_DATE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_EDIT_PROFILE_DATE, value); }

        public DateTime FileCreateDate { get => GetDate(WSProfileAttributeID.WSP_DOC_FILE_CREATE_DATE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_FILE_CREATE_DATE, value); }

        public DateTime FileModifyDate { get => GetDate(WSProfileAttributeID.WSP_DOC_FILE_MODIFY_DATE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_FILE_MODIFY_DATE, value); }

        public bool InUse { get => GetBool(WSProfileAttributeID.WSP_DOC_IS_IN_USE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_IS_IN_USE, value); }

        public string in_use_by { get => GetString(WSProfileAttributeID.WSP_DOC_IN_USE_BY); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_IN_USE_BY, value); }

        public bool IsCheckedOut { get => GetBool(WSProfileAttributeID.WSP_DOC_IS_CHECKED_OUT); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_IS_CHECKED_OUT, value); }

        public string checkout_path { get => GetString(WSProfileAttributeID.WSP_DOC_CHECKOUT_PATH); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_CHECKOUT_PATH, value); }

        public string checkout_location { get => GetString(WSProfileAttributeID.CHECKOUTLOCATION); set => SetAttributeByID(WSProfileAttributeID.CHECKOUTLOCATION, value); }

        public string checkout_comments { get => GetString(WSProfileAttributeID.WSP_DOC_CHECKOUT_COMMENTS); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_CHECKOUT_COMMENTS, value); }

        public DateTime checkout_date { get => GetDate(WSProfileAttributeID.WSP_DOC_CHECKOUT_WHEN); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_CHECKOUT_WHEN, value); }

        public DateTime checkout_due_date { get => GetDate(WSProfileAttributeID.WSP_DOC_CHECKOUT_DUE_DATE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_CHECKOUT_DUE_DATE, value); }

        public string Author { get => GetString(WSProfileAttributeID.WSP_DOC_AUTHOR); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_AUTHOR, value); }

        public string Operator { get => GetString(WSProfileAttributeID.WSP_DOC_OPERATOR); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_OPERATOR, value); }

        public bool indexable { get => GetBool(WSProfileAttributeID.WSP_DOC_INDEXABLE); set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_INDEXABLE, value); }

        public bool HasAttachment { get => GetBool(WSProfileAttributeID.HasAttachment); set => SetAttributeByID(WSProfileAttributeID.HasAttachment, value); }

        public string workspace_id { get => GetString(WSProfileAttributeID.WS_ATTR_WORKSPACE_ID); set => SetAttributeByID(WSProfileAttributeID.WS_ATTR_WORKSPACE_ID, value); }

        public string workspace_name { get; set; }

        public IWWorkspace Workspace { get; set; }

        /// <summary>
        /// Each profile starts with its own empty ACL collection.
        /// </summary>
        public IWACLs documentSecurity { get; set; } = new WACLs();

        public IWAdditionalProperties AdditionalProperties { get; } = new WAdditionalProperties();
    }
}
