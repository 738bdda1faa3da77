/*
 * Models a workspace or workspace-shortcut record that is built from a JSON profile and exposed to
 * COM callers. The JSON constructor first resets state in InitializeMembers. The loader then
 * checks wstype, passes each JSON property to SetAttributeByID under a profile attribute ID, and
 * fills the remaining plain properties, the ID, type, rights and security policy. Most public
 * properties are typed views that read those attributes back with GetAttributeValueByID, turning
 * an absent value into an empty string, 0, false or DateTime.MinValue. The server is looked up
 * lazily through the server manager on the first read of Server and then cached; ServerName and
 * HttpLink both build on it.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Exposed to COM with a fixed GUID and ProgId and no generated class interface, so COM clients
    /// reach members only through the implemented interfaces such as IWWorkspace.
    /// </summary>
    [Serializable]
    [ComVisible(true), Guid("057727A0-0EAC-4D9A-8C80-C77D05F448A0"), ClassInterface(ClassInterfaceType.None), ProgId("weldaVo.iwObjects.WWorkspace")]
    public class WWorkspace : WProfiledContainer, IWWorkspace
    {
        /// <summary>
        /// Cached server connection. It stays null until the Server getter first resolves it, and
        /// while it is null ServerName reports the base value instead of a server display name.
        /// </summary>
        private IWWeldaVoServer _server = null;
        /// <summary>
        /// The two wstype values the loader accepts, compared case-insensitively; a profile with
        /// any other wstype leaves the object as InitializeMembers left it.
        /// </summary>
        protected const string TYPE_WORKSPACE = "workspace";
        protected const string TYPE_WORKSPACE_SHORTCUT = "workspace_shortcut";

        /// <summary>
        /// HttpLink fills placeholder 0 with the server's REST host URL and placeholder 1 with the
        /// workspace ID.
        /// </summary>
        private const string HTTP_LINK_FORMAT_WORKSPACE = "{0}/work/link/w/{1}";

        /// <summary>
        /// Excluded from serialization. It is created in InitializeMembers and used by the loader
        /// to derive InternalID from the request URL.
        /// </summary>
        [NonSerialized]
        protected InternalUtil _util;

        public IWProfile DocumentProfile { get; } = new WProfile();

        #region Constructors


        #region public WWorkspace()
        public WWorkspace()
        {
            InitializeMembers();
        }
        #endregion

        #region public WWorkspace(string json, string url = null)
        public WWorkspace(string json, string url = null)
        {
            // InitializeMembers must run before the loader, because the loader calls _util to
            // compute InternalID and relies on the defaults set here for anything the JSON omits.
            InitializeMembers();
            // Invalid JSON or an unrecognised wstype does not throw here; the instance keeps the
            // defaults from InitializeMembers.
            CreateWorkspaceObjectFromJToken(json, url);
        }
        #endregion

        #region private void InitializeMembers()
        /// <summary>
        /// Puts the instance into a known empty state: a new field table, no rights, plain
        /// Workspace type, no cached server and no IWL. A derived constructor, such as the
        /// shortcut's, runs this through the base constructor and can then overwrite WSType.
        /// </summary>
        private void InitializeMembers()
        {
            m_Fields = new Hashtable();
            EffectiveRights = WSAccessRights.NoRights;
            WSType = WSTypes.Workspace;
            _server = null;
            _util = new InternalUtil();
            _iwl = null;
        }
        #endregion

        #endregion

        #region IWObject
        #region public string ObjectID
        public string ObjectID => this.ID;

        #endregion

        #region public WSTypes ObjectType
        public WSTypes ObjectType => this.WSType;

        #endregion

        #region public WSAccessRights EffectiveRights
        /// <summary>
        /// Starts as NoRights after InitializeMembers. The loader resets it to the enum default and
        /// then parses effective_security by name, if that property is present.
        /// </summary>
        public WSAccessRights EffectiveRights { get; set; }
        #endregion

        #region public DateTime ActivityDate
        public DateTime ActivityDate
        {
            // Goes through GetDateTimeValueByAttribute, so a stored date or date string, or a
            // Unix-time number, all read as a DateTime, and anything else reads as
            // DateTime.MinValue.
            get => GetDateTimeValueByAttribute(WSProfileAttributeID.ActivityDate);
            set => SetAttributeByID(WSProfileAttributeID.ActivityDate, value);
        }
        #endregion

        #region public string Workspace_Name
        /// <summary>
        /// Alias for Name, so it shares Name's fallback to Description and its write to the
        /// Description attribute.
        /// </summary>
        public string Workspace_Name { get => Name; set => Name = value; }
        #endregion

        #region public IWObjects SubFolders
        [ExcludeFromCodeCoverage]
        public IWObjects SubFolders { get; set; }
        #endregion

        #region public IWObjects Contents
        [ExcludeFromCodeCoverage]
        public IWObjects Contents { get; }
        #endregion

        #region public void Refresh()
        [ExcludeFromCodeCoverage]
        public void Refresh()
        {
        }
        #endregion

        #region public void Update()
        [ExcludeFromCodeCoverage]
        public void Update()
        {
        }
        #endregion
        #endregion

        #region IWProfiledContainer
        #region public string Author
        public string Author
        {
            get
            {
                // Attribute getters in this class follow one pattern: an absent attribute yields a
                // neutral default, and any stored value goes through Convert.ChangeType, which
                // throws if the value cannot be converted to the property's type.
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Author);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Author, value);
        }
        #endregion

        #region public string Class
        public string Class
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Class);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Class, value);
        }
        #endregion

        #region public DateTime CreateDate
        public DateTime CreateDate
        {
            get => GetDateTimeValueByAttribute(WSProfileAttributeID.CreateDate);
            set => SetAttributeByID(WSProfileAttributeID.CreateDate, value);
        }
        #endregion

        #region public DateTime EditDate
        public DateTime EditDate
        {
            get => GetDateTimeValueByAttribute(WSProfileAttributeID.EditDate);
            set => SetAttributeByID(WSProfileAttributeID.EditDate, value);
        }
        #endregion

        #region public string Custom1
        public string Custom1
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Custom1);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Custom1, value);
        }
        #endregion

        #region public string Custom2
        public string Custom2
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Custom2);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Custom2, value);
        }
        #endregion

        #region public string Custom3
        public string Custom3
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Custom3);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Custom3, value);
        }
        #endregion

        #region public string DefaultSecurity
        public string DefaultSecurity
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.DefaultSecurity);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.DefaultSecurity, value);
        }
        #endregion

        #region public string DocType
        [ExcludeFromCodeCoverage]
        public string DocType { get; set; }
        #endregion

        #region public long DocNum
        public long DocNum
        {
            get
            {
                // A stored value, such as the document_number token, is converted to long; an
                // absent attribute reads as 0.
                object val = this.GetAttributeValueByID(WSProfileAttributeID.DocNumber);
                if (val == null)
                    return 0L;
                else
                    return (long)Convert.ChangeType(val, typeof(long));
            }
            set => SetAttributeByID(WSProfileAttributeID.DocNumber, value);
        }
        #endregion

        #region public DateTime EditProfileDate
        public DateTime EditProfileDate
        {
            get => GetDateTimeValueByAttribute(WSProfileAttributeID.EditProfileDate);
            set => SetAttributeByID(WSProfileAttributeID.EditProfileDate, value);
        }
        #endregion

        #region public bool Is_External_as_normal
        /// <summary>
        /// The loader writes this attribute twice: first with the raw is_external_as_normal token,
        /// and later through this setter with the bool parsed from that token's text.
        /// </summary>
        public bool Is_External_as_normal
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.IsExternalAsNormal);
                if (val == null)
                    return false;
                else
                    return (bool)Convert.ChangeType(val, typeof(bool));
            }
            set => SetAttributeByID(WSProfileAttributeID.IsExternalAsNormal, value);
        }
        #endregion

        #region public DateTime FileCreateDate
        public DateTime FileCreateDate
        {
            get => GetDateTimeValueByAttribute(WSProfileAttributeID.FileCreateDate);
            set => SetAttributeByID(WSProfileAttributeID.FileCreateDate, value);
        }
        #endregion

        #region public DateTime FileEditDate
        public DateTime FileEditDate
        {
            get => GetDateTimeValueByAttribute(WSProfileAttributeID.FileEditDate);
            set => SetAttributeByID(WSProfileAttributeID.FileEditDate, value);
        }
        #endregion

        #region public bool HasAttachment
        public bool HasAttachment
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.HasAttachment);
                if (val == null)
                    return false;
                else
                    return (bool)Convert.ChangeType(val, typeof(bool));
            }
            set => SetAttributeByID(WSProfileAttributeID.HasAttachment, value);
        }
        #endregion

        #region public bool Has_SubFolders
        [ExcludeFromCodeCoverage]
        public bool Has_SubFolders { get; set; }
        #endregion

        #region public bool Has_Documents
        [ExcludeFromCodeCoverage]
        public bool Has_Documents { get; set; }
        #endregion

        #region public bool InUse
        public bool InUse
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.IsInUse);
                if (val == null)
                    return false;
                else
                    return (bool)Convert.ChangeType(val, typeof(bool));
            }
            set => SetAttributeByID(WSProfileAttributeID.IsInUse, value);
        }
        #endregion

        #region public bool IsCheckedOut
        public bool IsCheckedOut
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.IsCheckedOut);
                if (val == null)
                    return false;
                else
                    return (bool)Convert.ChangeType(val, typeof(bool));
            }
            set => SetAttributeByID(WSProfileAttributeID.IsCheckedOut, value);
        }
        #endregion

        #region public bool Is_Container_Saved_Search
        [ExcludeFromCodeCoverage]
        public bool Is_Container_Saved_Search { get; set; }
        #endregion

        #region public bool Is_Content_Saved_Search
        [ExcludeFromCodeCoverage]
        public bool Is_Content_Saved_Search { get; set; }
        #endregion

        #region public bool IsExternal
        public bool IsExternal
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.IsExternal);
                if (val == null)
                    return false;
                else
                    return (bool)Convert.ChangeType(val, typeof(bool));
            }
            set => SetAttributeByID(WSProfileAttributeID.IsExternal, value);
        }
        #endregion

        #region public bool Is_Hidden
        /// <summary>
        /// Held in a plain auto-property rather than in the attribute table; the loader sets it
        /// from is_hidden, and a missing is_hidden gives false.
        /// </summary>
        public bool Is_Hidden { get; set; }
        #endregion

        #region public bool IsHiPaa
        public bool IsHiPaa
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.IsHiPaa);
                if (val == null)
                    return false;
                else
                    return (bool)Convert.ChangeType(val, typeof(bool));
            }
            set => SetAttributeByID(WSProfileAttributeID.IsHiPaa, value);
        }
        #endregion

        #region private string _iwl
        private string _iwl;
        #endregion

        #region public string IWL
        /// <summary>
        /// Raw IWL string. Assigning a non-empty value also tries to extract a server name from it
        /// and store that name in ServerName.
        /// </summary>
        public string IWL
        {
            get => _iwl;
            set
            {
                _iwl = value;
                if (!string.IsNullOrEmpty(_iwl))
                {
                    // Captures the shortest text between ":dms=" and the next "&". For example,
                    // ":dms=srv01&lib=x" gives "srv01". If no "&" follows, there is no match and
                    // ServerName is left unchanged. The one-second timeout makes a slow match
                    // throw RegexMatchTimeoutException instead of hanging.
                    Match m = Regex.Match(_iwl, ":dms=(.+?)\\&", RegexOptions.None, TimeSpan.FromSeconds(1));
                    if (m.Success)
                    {
                        // This goes to the ServerName setter, which writes base.ServerName; the
                        // getter only shows that value while no server is cached.
                        ServerName = m.Groups[1].Value;
                    }
                }
            }
        }
        #endregion

        #region public string LastUser
        public string LastUser
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.LastUser);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.LastUser, value);
        }
        #endregion

        #region public string Location
        public string Location
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Location);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Location, value);
        }
        #endregion

        #region public string Name
        /// <summary>
        /// Prefers the Name attribute and falls back to the Description attribute when Name is
        /// absent, so a profile that has only a description still shows a name.
        /// </summary>
        public string Name
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Name);
                if (val == null)
                {
                    val = this.GetAttributeValueByID(WSProfileAttributeID.Description);
                }

                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            // Writes the Description attribute, the same one the Description setter writes, not
            // the Name attribute the getter reads first.
            set => SetAttributeByID(WSProfileAttributeID.Description, value);
        }
        #endregion

        #region public string Description
        public string Description
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Description);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Description, value);
        }
        #endregion

        #region public string Operator
        public string Operator
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Operator);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Operator, value);
        }
        #endregion

        #region public string Owner
        /// <summary>
        /// Reads and writes the Author attribute, the same one Author uses, so setting either
        /// property changes both.
        /// </summary>
        public override string Owner
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Author);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Author, value);
        }
        #endregion

        #region public string Owner_Description
        /// <summary>
        /// Backed by the AuthorDescription attribute, which the loader fills first from
        /// author_description and then overwrites from owner_description.
        /// </summary>
        public override string Owner_Description
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.AuthorDescription);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.AuthorDescription, value);
        }
        #endregion

        #region public long Size
        public long Size
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Size);
                if (val == null)
                    return 0L;
                else
                    return (long)Convert.ChangeType(val, typeof(long));
            }
            set => SetAttributeByID(WSProfileAttributeID.Size, value);
        }
        #endregion

        #region public string SubType
        public string SubType
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.SubType);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.SubType, value);
        }
        #endregion

        #region public string Type
        public string Type
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Type);
                if (val == null)
                    return string.Empty;
                else
                    return (string)Convert.ChangeType(val, typeof(string));
            }
            set => SetAttributeByID(WSProfileAttributeID.Type, value);
        }
        #endregion

        #region public long VersionNumber
        public long VersionNumber
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Version);
                if (val == null)
                    return 0L;
                else
                    return (long)Convert.ChangeType(val, typeof(long));
            }
            set => SetAttributeByID(WSProfileAttributeID.Version, value);
        }
        #endregion
        #endregion

        #region IWWorkspace
        #region public WSTypes WSType
        public WSTypes WSType { get; set; }
        #endregion

        #region public string FullEmail
        public string FullEmail { get; set; }
        #endregion

        #region public string Folder_Type
        public string Folder_Type { get; set; }
        #endregion

        #region public IWFolder Parent
        [ExcludeFromCodeCoverage]
        public IWFolder Parent => null;
        #endregion

        #region public string View_Type
        [ExcludeFromCodeCoverage]
        public string View_Type => "";
        #endregion

        #region public IWWorkspace Workspace
        [ExcludeFromCodeCoverage]
        public IWWorkspace Workspace => null;
        #endregion

        #region public string Workspace_ID
        public string Workspace_ID { get => ID; set => ID = value; }
        #endregion

        #region public long RetainDays
        public long RetainDays
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.RetainDays);
                if (val == null)
                    return 0L;
                else
                    return (long)Convert.ChangeType(val, typeof(long));
            }
            set => SetAttributeByID(WSProfileAttributeID.RetainDays, value);
        }
        #endregion

        #region public string Parent_ID
        public string Parent_ID { get; set; }
        #endregion

        #region public string HttpLink
        /// <summary>
        /// Reading this triggers the lazy Server lookup. With no server it returns an empty string;
        /// otherwise a host URL R and ID 12 give R followed by "/work/link/w/12".
        /// </summary>
        public string HttpLink
        {
            get
            {
                if (Server != null)
                {
                    return string.Format(HTTP_LINK_FORMAT_WORKSPACE, Server.RestHostUrl, this.ID);
                }
                return "";
            }
        }
        #endregion
        #endregion

        #region IWObject

        #region public string FullPath
        /// <summary>
        /// A top-level path made of a backslash and the name; for example, Name "Matters" gives
        /// "\Matters".
        /// </summary>
        public string FullPath
        {
            get
            {
                return @"\" + this.Name;
            }
        }
        #endregion

        #region public string DisplayPath
        public string DisplayPath
        {
            get
            {
                return this.Name;
            }
        }
        #endregion
        #endregion

        #region Helpers
        #region private DateTime GetDateTimeValueByAttribute(WSProfileAttributeID attribute)
        /// <summary>
        /// Turns a stored attribute into a DateTime in up to two attempts. First it tries a direct
        /// conversion; if that throws, it reads the value as a long Unix time. Absent values, and
        /// values that fail both attempts, read as DateTime.MinValue, so the getters that use this
        /// never throw on a bad date.
        /// </summary>
        private DateTime GetDateTimeValueByAttribute(WSProfileAttributeID attribute)
        {
            object val = this.GetAttributeValueByID(attribute);
            if (val == null)
                return DateTime.MinValue;

            try
            {
                // Handles DateTime values and date strings that Convert can parse. A numeric value
                // throws InvalidCastException here and so moves on to the Unix-time attempt.
                return (DateTime)Convert.ChangeType(val, typeof(DateTime));
            }
            catch
            {
                // Unix time to date time
                try
                {
                    return MiscUtility.FromUnixTime((long)Convert.ChangeType(val, typeof(long)));
                }
                catch
                {
                }
            }

            // Reached only when both conversions threw.
            return DateTime.MinValue;
        }
        #endregion
        #endregion

        public IWAdditionalProperties AdditionalProperties { get; set; }

        #region public IWWeldaVoServer Server
        /// <summary>
        /// Lazily asks the server manager for this object's server on the first read and caches the
        /// result. A null result is not cached, so every later read asks again.
        /// </summary>
        public IWWeldaVoServer Server
        {
            get
            {
                if (null == _server)
                {
                    _server = WServerMgr.Instance.GetServer(this);
                }
                return _server;
            }
        }
        #endregion

        #region public new string ServerName

        /// <summary>
        /// Declared with new, so it hides the base property instead of overriding it; code that
        /// reads ServerName through a base-class reference gets base.ServerName.
        /// </summary>
        public new string ServerName
        {
            get
            {
                // Uses only the cached field and never triggers the Server lookup, so until Server
                // has been read this returns the base value, for example the one taken from the
                // IWL.
                if (_server != null)
                {
                    return _server.Display_name;
                }
                else
                {
                    return base.ServerName;
                }
            }
            set => base.ServerName = value;
        }

        #endregion

        #region public string Database
        /// <summary>
        /// Prefers the Database attribute from the profile. When that is absent, it looks up
        /// partial object information from the ID and returns that object's database, or an empty
        /// string if the lookup finds nothing.
        /// </summary>
        public string Database
        {
            get
            {
                object val = this.GetAttributeValueByID(WSProfileAttributeID.Database);
                if (val != null)
                {
                    return (string)Convert.ChangeType(val, typeof(string));
                }

                // Uses its own InternalUtil instance rather than _util, and runs the ID lookup
                // again on every read while the attribute stays absent.
                InternalUtil util = new InternalUtil();
                IWObject obj = util.GetPartialObjectInfoFromID(ID);
                if (obj != null)
                {
                    return obj.Database;
                }

                return string.Empty;
            }
            set => SetAttributeByID(WSProfileAttributeID.Database, value);
        }
        #endregion

        #region public WSecurityPolicyTypes SecurityPolicyType { get; private set; }
        /// <summary>
        /// Only the loader sets this. It stays at the enum default until a profile is loaded, and
        /// then becomes None unless security_policy is exactly "restricted" or "exclusionary".
        /// </summary>
        public WSecurityPolicyTypes SecurityPolicyType { get; private set; }
        #endregion

        #region protected JToken CreateWorkspaceObjectFromJToken(string wsProfile, string url = null)
        /// <summary>
        /// Entry point for the JSON constructors. It returns null for null or empty input and when
        /// parsing fails; otherwise it returns the parsed token, so callers such as the shortcut
        /// constructor can read extra properties from it.
        /// </summary>
        protected JToken CreateWorkspaceObjectFromJToken(string wsProfile, string url = null)
        {
            if (string.IsNullOrEmpty(wsProfile))
            {
                return null;
            }

            JToken obj = null;
            try 
            {
                // JObject.Parse throws for malformed JSON and for JSON whose root is not an
                // object, such as an array; the catch below handles both.
                obj = JObject.Parse(wsProfile);
                // Exceptions raised while populating are caught by the same handler. Because obj
                // is already assigned by then, the caller gets a non-null token even though the
                // object may be only partly filled.
                CreateWorkspaceObjectFromJToken(obj, url);
            } 
            catch 
            {
                // Logs the entire input text at warning level and does not rethrow.
                Log.Warn(string.Format("Not valid json file: {0}", wsProfile));
            }

            return obj;
        }

        /// <summary>
        /// Copies profile values into this object. It returns early, changing nothing, when the
        /// token or its wstype is missing or when wstype is neither accepted value. After the
        /// wstype check it has no guard of its own, so a conversion error stops population midway.
        /// </summary>
        private void CreateWorkspaceObjectFromJToken(JToken obj, string url = null)
        {
            if (null == obj || null == obj.SelectToken("wstype"))
            {
                return;
            }

            if (String.Compare(obj.SelectToken("wstype").ToString(), TYPE_WORKSPACE, StringComparison.OrdinalIgnoreCase) != 0 &&
                String.Compare(obj.SelectToken("wstype").ToString(), TYPE_WORKSPACE_SHORTCUT, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return;
            }

            // Passes the raw JToken, or null when the key is missing; how the value is stored is
            // left to SetAttributeByID.
            SetAttributeByID(WSProfileAttributeID.ActivityDate, obj["activity_date"]);
            SetAttributeByID(WSProfileAttributeID.Author, obj["author"]);
            SetAttributeByID(WSProfileAttributeID.Class, obj["class"]);
            SetAttributeByID(WSProfileAttributeID.CreateDate, obj["create_date"]);

            int i = 1;
            // Walks the attribute IDs from Custom1 to Custom30 in step with the counter i, so the
            // nth ID in that range reads the key "custom" followed by n; for example, Custom1
            // reads "custom1".
            for (var id = WSProfileAttributeID.Custom1; id <= WSProfileAttributeID.Custom30; ++id)
            {
                string s = string.Format("custom{0}", i++);
                SetAttributeByID(id, obj[s]);
            }

            i = 1;
            for (var id = WSProfileAttributeID.Custom1Description; id <= WSProfileAttributeID.Custom14Description; ++id)
            {
                string s = string.Format("custom{0}_description", i++);
                SetAttributeByID(id, obj[s]);
                // After "custom12_description" has been read, i is 13 and jumps to 29. The IDs
                // after the twelfth one in this range therefore read "custom29_description", then
                // "custom30_description", and so on.
                if (i == 13)
                {
                    i = 29;
                }
            }

            SetAttributeByID(WSProfileAttributeID.AuthorDescription, obj["author_description"]);
            SetAttributeByID(WSProfileAttributeID.OperatorDescription, obj["operator_description"]);
            SetAttributeByID(WSProfileAttributeID.ClassDescription, obj["class_description"]);
            // Accepts either the "subclass" key or the "sub_class" key, and prefers "subclass"
            // when both are present.
            SetAttributeByID(WSProfileAttributeID.SubClass, (obj["subclass"] != null) ? obj["subclass"] : obj["sub_class"]);
            SetAttributeByID(WSProfileAttributeID.SubClassDescription, obj["sub_class_description"]);
            SetAttributeByID(WSProfileAttributeID.TypeDescription, obj["type_description"]);
            SetAttributeByID(WSProfileAttributeID.Database, obj["database"]);
            SetAttributeByID(WSProfileAttributeID.DefaultSecurity, obj["default_security"]);
            SetAttributeByID(WSProfileAttributeID.DocNumber, obj["document_number"]);
            SetAttributeByID(WSProfileAttributeID.EditDate, obj["edit_date"]);
            SetAttributeByID(WSProfileAttributeID.EditProfileDate, obj["edit_profile_date"]);
            SetAttributeByID(WSProfileAttributeID.HasAttachment, obj["has_attachment"]);
            SetAttributeByID(WSProfileAttributeID.IsExternalAsNormal, obj["is_external_as_normal"]);
            SetAttributeByID(WSProfileAttributeID.FileCreateDate, obj["file_create_date"]);
            SetAttributeByID(WSProfileAttributeID.FileEditDate, obj["file_edit_date"]);
            // Convert.ToBoolean on the token text accepts only "true" or "false" in any letter
            // case. Other text such as "1" throws FormatException, which ends population here and
            // reaches the catch in the string overload.
            Has_SubFolders = ((obj.SelectToken("has_subfolders") != null) && Convert.ToBoolean(obj.SelectToken("has_subfolders").ToString()));
            
            // ID must be set before the next line, which derives InternalID from the URL together
            // with this ID.
            ID = obj.SelectToken("id")?.ToString();
            // InternalID is computed only when the caller passed a URL; otherwise it is explicitly
            // set to null.
            InternalID = !String.IsNullOrEmpty(url) ? _util.GetInternalID(url, ID) : null;

            SetAttributeByID(WSProfileAttributeID.IsInUse, obj.SelectToken("is_in_use"));
            SetAttributeByID(WSProfileAttributeID.InUseBy, obj.SelectToken("in_use_by"));
            SetAttributeByID(WSProfileAttributeID.Indexable, obj.SelectToken("indexable"));
            SetAttributeByID(WSProfileAttributeID.IsCheckedOut, obj.SelectToken("is_checked_out"));
            Is_Container_Saved_Search = ((obj.SelectToken("is_container_saved_search") != null) && Convert.ToBoolean(obj.SelectToken("is_container_saved_search").ToString()));
            Is_Content_Saved_Search = ((obj.SelectToken("is_content_saved_search") != null) && Convert.ToBoolean(obj.SelectToken("is_content_saved_search").ToString()));
            SetAttributeByID(WSProfileAttributeID.IsExternal, obj.SelectToken("is_external"));
            // Overwrites the IsExternalAsNormal attribute written earlier from the raw token, this
            // time with a parsed bool.
            Is_External_as_normal = ((obj.SelectToken("is_external_as_normal") != null) && Convert.ToBoolean(obj.SelectToken("is_external_as_normal").ToString()));
            Is_Hidden = ((obj.SelectToken("is_hidden") != null) && Convert.ToBoolean(obj.SelectToken("is_hidden").ToString()));
            SetAttributeByID(WSProfileAttributeID.IsHiPaa, obj["is_hipaa"]);
            
            // Assigning IWL also sets ServerName whenever the string contains a ":dms=...&"
            // segment.
            IWL = obj.SelectToken("iwl")?.ToString();

            SetAttributeByID(WSProfileAttributeID.LastUser, obj.SelectToken("last_user"));
            SetAttributeByID(WSProfileAttributeID.Location, obj.SelectToken("location"));
            SetAttributeByID(WSProfileAttributeID.Description, obj.SelectToken("description"));
            SetAttributeByID(WSProfileAttributeID.Name, obj.SelectToken("name"));
            SetAttributeByID(WSProfileAttributeID.Operator, obj.SelectToken("operator"));
            SetAttributeByID(WSProfileAttributeID.RetainDays, obj.SelectToken("retain_days"));
            // The Owner setter writes the Author attribute, so this replaces the value loaded from
            // "author" earlier. When "owner" is missing, it passes null instead.
            Owner = obj.SelectToken("owner")?.ToString();
            // The Owner_Description setter writes the AuthorDescription attribute, so this
            // replaces the value loaded from author_description.
            Owner_Description = obj.SelectToken("owner_description")?.ToString();
            SetAttributeByID(WSProfileAttributeID.Size, obj.SelectToken("size"));
            SetAttributeByID(WSProfileAttributeID.SubType, obj.SelectToken("subtype"));
            SetAttributeByID(WSProfileAttributeID.Type, obj.SelectToken("type"));
            SetAttributeByID(WSProfileAttributeID.Version, obj.SelectToken("version"));

            // WSType is set near the end, replacing the Workspace default from InitializeMembers,
            // using the same case-insensitive comparison as the entry check.
            if (String.Compare(obj.SelectToken("wstype").ToString(), TYPE_WORKSPACE, StringComparison.OrdinalIgnoreCase) == 0)
            {
                WSType = WSTypes.Workspace;
            }
            else if (String.Compare(obj.SelectToken("wstype").ToString(), TYPE_WORKSPACE_SHORTCUT, StringComparison.OrdinalIgnoreCase) == 0)
            {
                WSType = WSTypes.WorkspaceShortcut;
            }

            // The rights are first reset, so a profile without effective_security ends with the
            // enum default rather than a value left from earlier.
            EffectiveRights = default(WSAccessRights);
            string right = obj.SelectToken("effective_security")?.ToString();
            if (!String.IsNullOrEmpty(right))
            {
                // Enum.Parse is case-sensitive and accepts a member name, a number or a
                // comma-separated list of names. Any other text throws ArgumentException, which
                // the string overload catches and logs.
                EffectiveRights = (WSAccessRights)(Enum.Parse(typeof(WSAccessRights), right));
            }
            var policy = obj["security_policy"];
            // A missing security_policy sets None and ends loading here, since this is the last
            // step.
            if (null == policy)
            {
                SecurityPolicyType = WSecurityPolicyTypes.None;
                return;
            }

            // Matching is exact and case-sensitive, so "Restricted", for example, falls to the
            // default case and gives None.
            switch (policy.ToString())
            {
                case "restricted":
                    SecurityPolicyType = WSecurityPolicyTypes.Restricted;
                    break;
                case "exclusionary":
                    SecurityPolicyType = WSecurityPolicyTypes.Exclusionary;
                    break;
                default:
                    SecurityPolicyType = WSecurityPolicyTypes.None;
                    break;
            }
        }
        #endregion
    }
}
