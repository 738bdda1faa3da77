/*
 * Models a folder-like container (folder, workspace, shortcut, search folder or category) of a
 * document service, filled from a JSON object returned by its REST API. Both constructors set
 * defaults first and then, for the JSON constructor, copy fields into profile attributes and plain
 * properties, choose the container type, and fill two profiles: DocumentProfile through the
 * SDocumentProfileMapping table and a default document profile through the custom1..custom30 loop.
 * Server, REST client, folder path and parent workspace are resolved lazily and cached in fields,
 * and the REST client is used only while the server reports full content access.
 * PrefetchPathAndWorkspace fills the path and workspace caches with one request, so the lazy
 * getters later skip their own calls. GetJsonRepresentation writes a folder back to JSON with the
 * same field names the parser reads.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

#endregion

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Serializable and exposed to COM under a fixed ProgId and Guid; ClassInterfaceType.None means
    /// COM clients reach the object only through the interfaces it implements.
    /// </summary>
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.None), ProgId("weldaVo.iwObjects.WFolder"),
     Guid("1F4598DB-442F-461F-8211-075F779F3581")]
    public class WFolder : WProfiledContainer, IWFolder, IWObject
    {
        /// <summary>
        /// Cache for FullPath; null means not fetched yet, and it is filled either by FullPath or
        /// by PrefetchPathAndWorkspace.
        /// </summary>
        private string _fullPath;
        /// <summary>
        /// Backing value for Workspace_ID; the Workspace getter reads this field directly to decide
        /// whether it can fetch the workspace.
        /// </summary>
        private string _workspace_ID;
        private string _workspace_Name;
        /// <summary>
        /// Backing table for DefaultDocumentProfile, created empty in InitializeMembers.
        /// </summary>
        private Hashtable _defaultDocumentProfile;
        /// <summary>
        /// Cached parent workspace, set by the Workspace getter or by PrefetchPathAndWorkspace;
        /// while it is non-null neither of them makes another request.
        /// </summary>
        private IWWorkspace _parentWorkspace;
        private readonly IWObjects m_contents;
        /// <summary>
        /// Resolved on first use of Server through WServerMgr, then kept.
        /// </summary>
        private IWWeldaVoServer _server;

        /// <summary>
        /// JSON "wstype" and "folder_type" values that the parser compares against to choose
        /// WSType; "category" and "tab" are matched against folder_type, the rest against wstype.
        /// </summary>
        protected const string TYPE_DOCUMENT_SEARCH_FOLDER = "documentSearchFolder";
        protected const string TYPE_FOLDER = "folder";
        protected const string TYPE_FOLDER_SHORTCUT = "folder_shortcut";
        protected const string TYPE_WORKSPACE = "workspace";
        protected const string TYPE_WORKSPACE_SHORTCUT = "workspace_shortcut";
        protected const string TYPE_TAB = "tab";
        protected const string TYPE_CATEGORY = "category";

        /// <summary>
        /// Excluded from serialization; created in InitializeMembers and used to derive InternalID
        /// from the request URL and ID.
        /// </summary>
        [NonSerialized] protected InternalUtil _util;

        /// <summary>
        /// Formatted with the server's RestHostUrl and the object ID, e.g. "&lt;host&gt;" and
        /// "DB!42" give "&lt;host&gt;/work/link/f/DB!42".
        /// </summary>
        private const string HTTP_LINK_FORMAT_FOLDER = "{0}/work/link/f/{1}";
        private const string HTTP_LINK_FORMAT_WORKSPACE = "{0}/work/link/w/{1}";

        public WFolder()
        {
            // Leaves a folder with Read|List rights and no attributes from JSON.
            InitializeMembers();
        }

        /// <summary>
        /// url is passed on only to the InternalID derivation; invalid JSON is logged and leaves
        /// the defaults from InitializeMembers in place.
        /// </summary>
        public WFolder(string json, string url = null)
        {
            InitializeMembers();
            // Runs after InitializeMembers so values from the JSON override the defaults, while
            // fields missing from the JSON keep them.
            CreateFolderObjectFromJToken(json, url);
        }

        #region IWFolder methods and property DocumentProfile

        /// <summary>
        /// Filled by CreateFolderDocumentProfilesFromJToken from the "profile" object, with keys
        /// translated through SDocumentProfileMapping.
        /// </summary>
        public IWProfile DocumentProfile { get; } = new WProfile();

        #endregion

        /// <summary>
        /// Sets the defaults every instance starts from: empty attribute and default-profile
        /// tables, folder type, Read|List rights, no cached server, and fresh helper objects.
        /// </summary>
        private void InitializeMembers()
        {
            m_Fields = new Hashtable();
            _defaultDocumentProfile = new Hashtable();
            WSType = WSTypes.WSType_Folder;
            // Kept when the JSON has no "effective_security" field; when that field is present the
            // rights are rebuilt from it alone.
            EffectiveRights = WSAccessRights.WSAccess_Read | WSAccessRights.WSAccess_List;
            _server = null;
            AdditionalProperties = new WAdditionalProperties();
            _util = new InternalUtil();
        }

        #region IWFolder Members

        /// <summary>
        /// Returns the WSType declared in this class, which the parser sets from "wstype".
        /// </summary>
        public WSTypes ObjectType => WSType;
        public WSAccessRights EffectiveRights { get; set; }
        public IWObjects SubFolders { get; set; }

        public IWObjects Contents => m_contents;

        public DateTime ActivityDate
        {
            // Yields a DateTime of zero ticks when the attribute is missing or cannot be read
            // either as a date or as Unix time; see GetDateTimeValueByAttribute.
            get => GetDateTimeValueByAttribute(WSProfileAttributeID.WSProfile_ActivityDate);
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_ActivityDate, value);
        }

        /// <summary>
        /// Hides the inherited Database; the getter prefers the profile attribute and falls back to
        /// base.Database only when the attribute is null.
        /// </summary>
        public new string Database
        {
            get
            {
                var dbobj = GetAttributeValueByID(WSProfileAttributeID.WSProfile_Database);
                if (dbobj == null) return base.Database;

                return (string)Convert.ChangeType(dbobj, typeof(string));
            }
            set
            {
                SetAttributeByID(WSProfileAttributeID.WSProfile_Database, value);
                // Writes the value both as the attribute and to the base property, so either read
                // path returns the new value.
                base.Database = value;

                // A parent workspace that is already cached gets the same database; one not yet
                // loaded is not fetched for this.
                if (_parentWorkspace != null) _parentWorkspace.Database = value;
            }
        }

        public string DefaultSecurity
        {
            // Missing attributes read as an empty string, never null; the same pattern is used by
            // Name, Description, Owner, Owner_Description and SubType.
            get
            {
                var obj = GetAttributeValueByID(WSProfileAttributeID.WSProfile_DefaultSecurity);
                if (obj != null)
                {
                    var retobj = Convert.ChangeType(obj, typeof(string));
                    if (retobj != null)
                        return (string)retobj;
                }

                return string.Empty;
            }
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_DefaultSecurity, value);
        }

        public DateTime EditDate
        {
            get => GetDateTimeValueByAttribute(WSProfileAttributeID.WSProfile_EditDate);
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_EditDate, value);
        }

        /// <summary>
        /// Missing attribute reads as false; a stored string such as "true" is converted, while one
        /// that is not a boolean word makes Convert.ChangeType throw.
        /// </summary>
        public bool Is_External_as_normal
        {
            get
            {
                var obj = GetAttributeValueByID(WSProfileAttributeID.WSProfile_IsExternalAsNormal);
                if (obj != null)
                {
                    var retobj = Convert.ChangeType(obj, typeof(bool));
                    if (retobj != null)
                        return (bool)retobj;
                }

                return false;
            }
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_IsExternalAsNormal, value);
        }

        public string Folder_Type { get; set; }
        /// <summary>
        /// Unlike the other flags, the parser always reassigns this one, so it becomes false
        /// whenever "has_subfolders" is absent.
        /// </summary>
        public bool Has_SubFolders { get; set; }

        public bool Has_Documents { get; set; }

        public bool Is_Container_Saved_Search { get; set; }

        public bool Is_Content_Saved_Search { get; set; }

        public bool Is_Hidden { get; set; }

        public string Name
        {
            get
            {
                var obj = GetAttributeValueByID(WSProfileAttributeID.WSProfile_Name);
                if (obj != null)
                {
                    var retobj = Convert.ChangeType(obj, typeof(string));
                    if (retobj != null)
                        return (string)retobj;
                }

                return string.Empty;
            }
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_Name, value);
        }

        public string Description
        {
            get
            {
                var obj = GetAttributeValueByID(WSProfileAttributeID.WSProfile_Description);
                if (obj != null)
                {
                    var retobj = Convert.ChangeType(obj, typeof(string));
                    if (retobj != null)
                        return (string)retobj;
                }

                return string.Empty;
            }
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_Description, value);
        }

        /// <summary>
        /// Stored under the Author attribute, so Owner and the "owner" key of the JSON share one
        /// value.
        /// </summary>
        public override string Owner
        {
            get
            {
                var obj = GetAttributeValueByID(WSProfileAttributeID.WSProfile_Author);
                if (obj != null)
                {
                    var retobj = Convert.ChangeType(obj, typeof(string));
                    if (retobj != null)
                        return (string)retobj;
                }

                return string.Empty;
            }
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_Author, value);
        }

        /// <summary>
        /// Stored under the AuthorDescription attribute and filled from "owner_description".
        /// </summary>
        public override string Owner_Description
        {
            get
            {
                var obj = GetAttributeValueByID(WSProfileAttributeID.WSProfile_AuthorDescription);
                if (obj != null)
                {
                    var retobj = Convert.ChangeType(obj, typeof(string));
                    if (retobj != null)
                        return (string)retobj;
                }

                return string.Empty;
            }
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_AuthorDescription, value);
        }

		/// <summary>
		/// Set from "parent_id" and written back by GetJsonRepresentation; it is a plain string and
		/// does not resolve a folder object.
		/// </summary>
		public string Parent_ID { get; set; }

        /// <summary>
        /// When empty it falls back to the Workspace getter; since that getter fetches only when
        /// this ID is already set, the fallback returns just a workspace cached earlier, for
        /// example by PrefetchPathAndWorkspace.
        /// </summary>
        public string Workspace_ID
        {
            get
            {
                if (string.IsNullOrEmpty(_workspace_ID))
                {
                    _workspace_ID = Workspace?.ID;
                }
                return _workspace_ID;
            }
            set => _workspace_ID = value;
        }

        /// <summary>
        /// When empty it is taken from Workspace, which may issue a REST request if Workspace_ID is
        /// known but the workspace has not been loaded.
        /// </summary>
        public string Workspace_Name
        {
            get
            {
                if (string.IsNullOrEmpty(_workspace_Name))
                {
                    _workspace_Name = Workspace?.Name;
				}
                return _workspace_Name;
            }
            set => _workspace_Name = value;
        }

        public IWFolder Parent { get; private set; }

        public string SubType
        {
            get
            {
                var obj = GetAttributeValueByID(WSProfileAttributeID.WSProfile_SubType);
                if (obj != null)
                {
                    var retobj = Convert.ChangeType(obj, typeof(string));
                    if (retobj != null)
                        return (string)retobj;
                }

                return string.Empty;
            }
            set => SetAttributeByID(WSProfileAttributeID.WSProfile_SubType, value);
        }

        public string View_Type { get; set; }

        /// <summary>
        /// Hides the inherited WSType; code in this class and ObjectType read this property, while
        /// code that goes through a base-type reference reads the inherited one.
        /// </summary>
        public new WSTypes WSType { get; set; }

        public string FullEmail { get; set; }

        /// <summary>
        /// Fetches only when no workspace is cached and a workspace ID is known; otherwise it
        /// returns the cache, which may be null.
        /// </summary>
        public IWWorkspace Workspace
        {
            get
            {
                if (_parentWorkspace == null && !string.IsNullOrEmpty(_workspace_ID))
                {
                    // Builds an identifying object from this folder's database, the workspace ID
                    // and the server name to pass to the REST lookup.
                    var workspaceObj = new WObject(Database, _workspace_ID, ServerName);

                    try
                    {
                        var client = RestClient;
                        if (client != null)
                        {
                            var errorDesc = string.Empty;
                            // The error description is not read afterwards; on failure
                            // _parentWorkspace stays as the call leaves it, so the next access can
                            // try again while it is null.
                            client.GetWorkspace(workspaceObj, out _parentWorkspace, ref errorDesc);
                        }
                    }
                    catch (WebException e)
                    {
                        // Only WebException is caught and logged; any other exception from the
                        // REST call reaches the caller.
                        Log.PublishException(ExceptionType.HTTP, e, $"Failed to get folder workspace: {workspaceObj.ID}");
                    }
                }

                return _parentWorkspace;
            }
        }

        /// <summary>
        /// Empty string without a resolved server; workspaces use the "/w/" link format and every
        /// other type, shortcuts included, uses "/f/".
        /// </summary>
        public string HttpLink
        {
            get
            {
                if (Server == null) return "";
                return string.Format(WSType == WSTypes.WSType_Workspace ? HTTP_LINK_FORMAT_WORKSPACE : HTTP_LINK_FORMAT_FOLDER, Server.RestHostUrl, ID);
            }
        }

        /// <summary>
        /// Null unless a server is resolved and its connection mode is
        /// IW_SERVER_MODE_FULL_CONTENT_ACCESSIBLE, so callers treat null as offline or limited
        /// access and skip REST work.
        /// </summary>
        private IiClientV2 RestClient
        {
            get
            {
                var server = Server;

                return server != null && server.IsConnected == IWEnumConnectionMode.IW_SERVER_MODE_FULL_CONTENT_ACCESSIBLE
                    ? server.RestService
                    : null;
            }
        }

        /// <summary>
        /// Lazily fetched and cached; null is returned without caching when there is no usable REST
        /// client, and a call that leaves the path null is repeated on the next read.
        /// </summary>
        public string FullPath
        {
            get
            {
                if (_fullPath == null)
                {
                    var client = RestClient;
                    if (client == null) return null;

                    var errorDesc = string.Empty;
                    // Identifies this folder by database and ID for the path lookup; the fixed tag
                    // string is passed through as given.
                    var workspaceIW = new WObject(Database, ID);
                    client.GetDmsFolderPath(workspaceIW, "IWO.044", out _fullPath, ref errorDesc);
                }

                return _fullPath;
            }
        }

        /// <summary>
        /// Strips one leading backslash from FullPath, e.g. "\\Clients\\Acme" becomes
        /// "Clients\\Acme"; a null path stays null.
        /// </summary>
        public string DisplayPath
        {
            get
            {
                var path = FullPath;
                return path != null && path.StartsWith("\\") ? path.Substring(1) : path;
            }
        }

        public WSecurityPolicyTypes SecurityPolicyType { get; private set; }

        /// <summary>
        /// Fills both caches with one request, but only when both are still empty; if either one is
        /// already set nothing is fetched.
        /// </summary>
        public void PrefetchPathAndWorkspace()
        {
            if (_fullPath == null && _parentWorkspace == null)
            {
                var client = RestClient;
                if (client == null) return;

                var errorDesc = string.Empty;
                client.GetDmsFolderWorkspace(this, "IWO.015", out _fullPath, out _parentWorkspace, ref errorDesc);
            }
        }

        /// <summary>
        /// Builds a new profile object from the backing table on every read.
        /// </summary>
        public IWProfile DefaultDocumentProfile => WProfile.Create(_defaultDocumentProfile);

        /// <summary>
        /// Tries the stored value first as a DateTime and then as Unix time in a long; any failure
        /// in either step is swallowed and the next fallback is used.
        /// </summary>
        private DateTime GetDateTimeValueByAttribute(WSProfileAttributeID attribute)
        {
            var obj = GetAttributeValueByID(attribute);
            if (obj != null)
            {
                try
                {
                    return (DateTime)Convert.ChangeType(obj, typeof(DateTime));
                }
                catch
                {
                    try
                    {
                        return MiscUtility.FromUnixTime((long)Convert.ChangeType(obj, typeof(long)));
                    }
                    catch
                    {
                    }
                }
            }

            // Zero ticks (the earliest DateTime) marks a missing or unreadable date.
            return new DateTime(0);
        }

        #endregion

        #region IWObject Members

        public IWAdditionalProperties AdditionalProperties { get; set; }

        /// <summary>
        /// Resolves the server once and caches it; on each read it also copies the server's display
        /// name into ServerName if that is still empty.
        /// </summary>
        public IWWeldaVoServer Server
        {
            get
            {
                if (_server == null)
                    _server = WServerMgr.Instance.GetServer(this);

                if (_server != null && string.IsNullOrEmpty(ServerName))
                    ServerName = _server.Display_name;
                return _server;
            }
        }

        #endregion

        /// <summary>
        /// JObject.Parse needs a JSON object at the top level, so an array or invalid text is
        /// logged as a warning and null is returned; exceptions thrown while populating are caught
        /// here too, leaving the object partly filled while the parsed token is still returned.
        /// </summary>
        protected JToken CreateFolderObjectFromJToken(string json, string url = null)
        {
            JToken jO = null;

            try
            {
                jO = JObject.Parse(json);
                CreateFolderObjectFromJToken(jO, url);
            }
            catch
            {
                Log.Warn($"Not valid json file: {json}");
            }

            return jO;
        }

        /// <summary>
        /// The input must carry "wstype"; without it nothing is changed. Fields are copied in a
        /// fixed order, and later property assignments overwrite attributes set earlier from the
        /// same key.
        /// </summary>
        private void CreateFolderObjectFromJToken(JToken fldobj, string url = null)
        {
            if (fldobj == null || fldobj.SelectToken("wstype") == null) return;

            SetAttributeByID(WSProfileAttributeID.WSProfile_ActivityDate, fldobj["activity_date"]);
            SetAttributeByID(WSProfileAttributeID.WSProfile_Database, fldobj["database"]);
            SetAttributeByID(WSProfileAttributeID.WSProfile_DefaultSecurity, fldobj["default_security"]);
            // Conditional so an absent key leaves any earlier value, unlike the unconditional
            // SetAttributeByID calls around it, which pass the missing token along.
            if (fldobj["inherited_default_security"] != null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfile_InheritedDefaultSecurity, fldobj["inherited_default_security"]);
            }
            SetAttributeByID(WSProfileAttributeID.WSProfile_EditDate, fldobj["edit_date"]);
            SetAttributeByID(WSProfileAttributeID.WSProfile_Email, fldobj["email"]);
            // Rights are reset to zero and then parsed by enum name, matching the
            // EffectiveRights.ToString() text written by GetJsonRepresentation; an empty string
            // leaves zero rights, and an unknown name throws.
            if (fldobj["effective_security"] != null)
            {
                EffectiveRights = 0;
                var effectiveSecurity = fldobj["effective_security"].ToString();
                if (!string.IsNullOrEmpty(effectiveSecurity))
                {
                    EffectiveRights = (WSAccessRights)Enum.Parse(typeof(WSAccessRights), effectiveSecurity);
                }
            }
            if (fldobj["is_external_as_normal"] != null)
            {
                Is_External_as_normal = Convert.ToBoolean(fldobj["is_external_as_normal"].ToString());
            }
            if (fldobj["folder_type"] != null)
            {
                Folder_Type = fldobj["folder_type"].ToString();
            }
			if (fldobj["has_documents"] != null)
            {
                Has_Documents = Convert.ToBoolean(fldobj["has_documents"].ToString());
            }
            // "has_subfolders" must be a true/false word; e.g. true is rendered "True" and gives
            // true.
            Has_SubFolders = fldobj.SelectToken("has_subfolders") != null &&
                             Convert.ToBoolean(fldobj.SelectToken("has_subfolders").ToString());
            // InternalID is derived from the request URL and the ID, so it is only refreshed when
            // "id" is present.
            if (fldobj["id"] != null)
            {
                ID = fldobj["id"].ToString();
                InternalID = _util.GetInternalID(url, ID);
            }
            if (fldobj["is_container_saved_search"] != null)
            {
                Is_Container_Saved_Search = Convert.ToBoolean(fldobj["is_container_saved_search"].ToString());
            }
            if (fldobj["is_content_saved_search"] != null)
            {
                Is_Content_Saved_Search = Convert.ToBoolean(fldobj["is_content_saved_search"].ToString());
            }
            if (fldobj["is_hidden"] != null)
            {
                Is_Hidden = Convert.ToBoolean(fldobj["is_hidden"].ToString());
            }
            SetAttributeByID(WSProfileAttributeID.WSProfile_Description, fldobj["description"]);
            SetAttributeByID(WSProfileAttributeID.WSProfile_Name, fldobj["name"]);
            SetAttributeByID(WSProfileAttributeID.WSProfile_Author, fldobj["owner"]);
            SetAttributeByID(WSProfileAttributeID.WSProfile_AuthorDescription, fldobj["owner_description"]);
            if (fldobj["profile"] != null && fldobj["profile"]["class"] != null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfile_Class, fldobj["profile"]["class"]);
            }
            if (fldobj["profile"] != null && fldobj["profile"]["subclass"] != null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfile_Subclass, fldobj["profile"]["subclass"]);
            }
            if (fldobj["profile"] != null && fldobj["profile"]["class_description"] != null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfile_ClassDescription, fldobj["profile"]["class_description"]);
            }
            if (fldobj["profile"] != null && fldobj["profile"]["subclass_description"] != null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfile_SubclassDescription, fldobj["profile"]["subclass_description"]);
            }
            if (fldobj["parent_id"] != null)
            {
                Parent_ID = fldobj["parent_id"].ToString();
            }
            SetAttributeByID(WSProfileAttributeID.WSProfile_SubType, fldobj["subtype"]);

            // These assign null when the key is absent, replacing any earlier value.
            Workspace_ID = fldobj.SelectToken("workspace_id")?.ToString();
            Workspace_Name = fldobj.SelectToken("workspace_name")?.ToString();
            // Overwrites the "owner" token stored under Author a few lines above with its string
            // form, since Owner writes the same attribute.
            Owner = fldobj.SelectToken("owner")?.ToString();
            Owner_Description = fldobj.SelectToken("owner_description")?.ToString();
            View_Type = fldobj.SelectToken("view_type")?.ToString();
            FullEmail = fldobj.SelectToken("email")?.ToString();
            if (fldobj["wstype"] != null)
            {
                // A folder_type of "category" or "tab" wins over wstype, e.g. wstype "folder" with
                // folder_type "tab" gives WSType_Category.
                if (fldobj["folder_type"] != null &&
                    (fldobj["folder_type"].ToString() == TYPE_CATEGORY || fldobj["folder_type"].ToString() == TYPE_TAB))
                {
                    WSType = WSTypes.WSType_Category;
                }
                else if (fldobj["wstype"].ToString() == TYPE_FOLDER)
                {
                    WSType = WSTypes.WSType_Folder;
                }
                else if (fldobj["wstype"].ToString() == TYPE_DOCUMENT_SEARCH_FOLDER)
                {
                    WSType = WSTypes.WSType_SearchFolder;
                }
                else if (fldobj["wstype"].ToString() == TYPE_WORKSPACE)
                {
                    WSType = WSTypes.WSType_Workspace;
                }
                else if (fldobj["wstype"].ToString() == TYPE_WORKSPACE_SHORTCUT)
                {
                    WSType = WSTypes.WSType_WorkspaceShortcut;
                }
				else if (fldobj["wstype"].ToString() == TYPE_FOLDER_SHORTCUT)
                {
                    // A folder shortcut whose view_type is "weldavo_share" becomes a digital desk
                    // shortcut; any other view_type gives a plain folder shortcut.
                    if (fldobj["view_type"]?.ToString() == "weldavo_share")
                    {
                        WSType = WSTypes.WSType_DigitalDeskShortcut;
                    }
                    else
                    {
                        WSType = WSTypes.WSType_FolderShortcut;
                    }
                }
                else
                {
                    // Any wstype not listed, e.g. "tab" given as wstype, yields WSType_None.
                    WSType = WSTypes.WSType_None;
                }
            }

            // A missing key and any value other than "restricted" or "exclusionary" both give
            // WSSecurityPolicy_None, so the property is reassigned on every parse.
            var securityPolicyObj = fldobj["security_policy"];
            if (securityPolicyObj == null)
            {
                SecurityPolicyType = WSecurityPolicyTypes.WSSecurityPolicy_None;
            }
            else
            {
                switch (securityPolicyObj.ToString())
                {
                    case "restricted":
                        SecurityPolicyType = WSecurityPolicyTypes.WSSecurityPolicy_Restricted;
                        break;
                    case "exclusionary":
                        SecurityPolicyType = WSecurityPolicyTypes.WSSecurityPolicy_Exclusionary;
                        break;
                    default:
                        SecurityPolicyType = WSecurityPolicyTypes.WSSecurityPolicy_None;
                        break;
                }
            }

            var profileJson = fldobj["profile"];
            if (profileJson != null)
            {
                // Passes the profile object returned by DefaultDocumentProfile, built fresh from
                // the backing table on this read.
                PopulateDefaultDocumentProfile(profileJson, DefaultDocumentProfile);
            }

            // Fills DocumentProfile from the same "profile" object, using the mapping table
            // instead of the index loop.
            CreateFolderDocumentProfilesFromJToken(fldobj);
        }

        /// <summary>
        /// For each key of SDocumentProfileMapping present in "profile", stores the value under the
        /// mapped attribute; keys that are absent are skipped, so earlier values remain.
        /// </summary>
        private void CreateFolderDocumentProfilesFromJToken(JToken jToken)
        {
            var profile = jToken.SelectToken("profile");
            if (profile == null) return;
            foreach (var entry in SDocumentProfileMapping)
            {
                var profileToken = profile[entry.Key];
                if (profileToken == null) continue;

                switch (entry.Value)
                {
                    case WSProfileAttributeID.WSProfile_Custom17:
                    case WSProfileAttributeID.WSProfile_Custom18:
                    case WSProfileAttributeID.WSProfile_Custom19:
                    case WSProfileAttributeID.WSProfile_Custom20:
                        // Custom17..20 become a long when the text parses, e.g. "42" gives 42L;
                        // otherwise, as with "abc", the raw token is stored.
                        DocumentProfile.SetAttributeByID(entry.Value, long.TryParse(profileToken.ToString(), out var result) ? result : profileToken);
                        break;
                    case WSProfileAttributeID.WSProfile_Custom25:
                    case WSProfileAttributeID.WSProfile_Custom26:
                    case WSProfileAttributeID.WSProfile_Custom27:
                    case WSProfileAttributeID.WSProfile_Custom28:
                        // Custom25..28 become a bool when the text is "true" or "false" in any
                        // case; other text keeps the raw token.
                        DocumentProfile.SetAttributeByID(entry.Value,
                            bool.TryParse(profileToken.ToString(), out var booleanResult) ? booleanResult : profileToken);
                        break;
                    default:
                        DocumentProfile.SetAttributeByID(entry.Value, profileToken);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads custom1..custom30, the matching descriptions, and class and subclass with their
        /// descriptions from the profile JSON into the given profile, after passing the JSON
        /// through WRestJsonConvert.ReplaceEmptyObjectsWithEmptyStrings.
        /// </summary>
        public void PopulateDefaultDocumentProfile(JToken profileJson, IWProfile customProfile)
        {
            profileJson = WRestJsonConvert.ReplaceEmptyObjectsWithEmptyStrings(profileJson);

            for (var customIndex = 1; customIndex <= 30; customIndex++)
            {
                var curCustom = $"custom{customIndex}";
                var customValue = profileJson[curCustom];
                if (customValue != null)
                {
                    // Values are typed by index through ConvertJTokenValue; a token that cannot
                    // convert to the required type throws and is not caught here.
                    var converted = ConvertJTokenValue(customValue, customIndex);
                    var customId = GetCustomProfileAttributeId(customIndex);
                    customProfile.SetAttributeByID(customId, converted);
                }
                
                // Descriptions are read only for indexes 1..12, 29 and 30, the same set
                // GetCustomProfileDescriptionId maps, so its fallback branch is never reached from
                // this loop.
                if ((customIndex <= 12) || (customIndex >= 29))
                {
                    var curCustomDescription = $"custom{customIndex}_description";
                    var customDescriptionValue = profileJson[curCustomDescription];
                    if (customDescriptionValue != null)
                    {
                        var stringValue = (string)customDescriptionValue;
                        var customDescriptionId = GetCustomProfileDescriptionId(customIndex);
                        customProfile.SetAttributeByID(customDescriptionId, stringValue);
                    }
                }
            }
            
            // Class and subclass values are stored as strings; a JSON null becomes a null string.
            var clazz = profileJson["class"];
            if (clazz != null)
            {
                const WSProfileAttributeID classId = WSProfileAttributeID.WSProfile_Class;
                customProfile.SetAttributeByID(classId, (string)clazz);
            }

            var classDes = profileJson["class_description"];
            if (classDes != null)
            {
                const WSProfileAttributeID classId = WSProfileAttributeID.WSProfile_ClassDescription;
                customProfile.SetAttributeByID(classId, (string)classDes);
            }

            var subclass = profileJson["subclass"];
            if (subclass != null)
            {
                const WSProfileAttributeID subclassId = WSProfileAttributeID.WSProfile_Subclass;
                customProfile.SetAttributeByID(subclassId, (string)subclass);
            }

            var subclassDescription = profileJson["subclass_description"];
            if (subclassDescription != null)
            {
                const WSProfileAttributeID subclassId = WSProfileAttributeID.WSProfile_SubclassDescription;
                customProfile.SetAttributeByID(subclassId, (string)subclassDescription);
            }
        }

        /// <summary>
        /// Index ranges decide the type: 1..16 string, 17..20 long?, 21..24 DateTime?, 25..28
        /// bool?, 29..30 string; e.g. index 22 with "2020-01-01T00:00:00" yields a DateTime.
        /// Indexes above 30 are logged and the token is returned unchanged.
        /// </summary>
        private object ConvertJTokenValue(JToken customValue, int customIndex)
        {
            if (customIndex <= 16)
                return (string)customValue;
            if (customIndex <= 20)
                return (long?)customValue;
            if (customIndex <= 24)
                return (DateTime?)customValue;
            if (customIndex <= 28)
                return (bool?) customValue;
            if (customIndex <= 30)
                return (string)customValue;

            Log.Warn($"Encountered the unsupported custom attribute index {customIndex}");
            return customValue;
        }

        /// <summary>
        /// Maps 1..30 to the Custom attribute of the same number; anything else is logged and falls
        /// back to Custom30.
        /// </summary>
        private WSProfileAttributeID GetCustomProfileAttributeId(int customIndex)
        {
            switch (customIndex)
            {
                case 1:
                    return WSProfileAttributeID.WSProfile_Custom1;
                case 2:
                    return WSProfileAttributeID.WSProfile_Custom2;
                case 3:
                    return WSProfileAttributeID.WSProfile_Custom3;
                case 4:
                    return WSProfileAttributeID.WSProfile_Custom4;
                case 5:
                    return WSProfileAttributeID.WSProfile_Custom5;
                case 6:
                    return WSProfileAttributeID.WSProfile_Custom6;
                case 7:
                    return WSProfileAttributeID.WSProfile_Custom7;
                case 8:
                    return WSProfileAttributeID.WSProfile_Custom8;
                case 9:
                    return WSProfileAttributeID.WSProfile_Custom9;
                case 10:
                    return WSProfileAttributeID.WSProfile_Custom10;
                case 11:
                    return WSProfileAttributeID.WSProfile_Custom11;
                case 12:
                    return WSProfileAttributeID.WSProfile_Custom12;
                case 13:
                    return WSProfileAttributeID.WSProfile_Custom13;
                case 14:
                    return WSProfileAttributeID.WSProfile_Custom14;
                case 15:
                    return WSProfileAttributeID.WSProfile_Custom15;
                case 16:
                    return WSProfileAttributeID.WSProfile_Custom16;
                case 17:
                    return WSProfileAttributeID.WSProfile_Custom17;
                case 18:
                    return WSProfileAttributeID.WSProfile_Custom18;
                case 19:
                    return WSProfileAttributeID.WSProfile_Custom19;
                case 20:
                    return WSProfileAttributeID.WSProfile_Custom20;
                case 21:
                    return WSProfileAttributeID.WSProfile_Custom21;
                case 22:
                    return WSProfileAttributeID.WSProfile_Custom22;
                case 23:
                    return WSProfileAttributeID.WSProfile_Custom23;
                case 24:
                    return WSProfileAttributeID.WSProfile_Custom24;
                case 25:
                    return WSProfileAttributeID.WSProfile_Custom25;
                case 26:
                    return WSProfileAttributeID.WSProfile_Custom26;
                case 27:
                    return WSProfileAttributeID.WSProfile_Custom27;
                case 28:
                    return WSProfileAttributeID.WSProfile_Custom28;
                case 29:
                    return WSProfileAttributeID.WSProfile_Custom29;
                case 30:
                    return WSProfileAttributeID.WSProfile_Custom30;
                default:
                    Log.Warn($"Encountered the unsupported custom attribute index {customIndex}");
                    return WSProfileAttributeID.WSProfile_Custom30;
            }
        }

        /// <summary>
        /// Only 1..12, 29 and 30 have description attributes; other indexes are logged and fall
        /// back to CustDescr30.
        /// </summary>
        private WSProfileAttributeID GetCustomProfileDescriptionId(int customIndex)
        {
            switch (customIndex)
            {
                case 1:
                    return WSProfileAttributeID.WSProfile_CustDescr1;
                case 2:
                    return WSProfileAttributeID.WSProfile_CustDescr2;
                case 3:
                    return WSProfileAttributeID.WSProfile_CustDescr3;
                case 4:
                    return WSProfileAttributeID.WSProfile_CustDescr4;
                case 5:
                    return WSProfileAttributeID.WSProfile_CustDescr5;
                case 6:
                    return WSProfileAttributeID.WSProfile_CustDescr6;
                case 7:
                    return WSProfileAttributeID.WSProfile_CustDescr7;
                case 8:
                    return WSProfileAttributeID.WSProfile_CustDescr8;
                case 9:
                    return WSProfileAttributeID.WSProfile_CustDescr9;
                case 10:
                    return WSProfileAttributeID.WSProfile_CustDescr10;
                case 11:
                    return WSProfileAttributeID.WSProfile_CustDescr11;
                case 12:
                    return WSProfileAttributeID.WSProfile_CustDescr12;
                case 29:
                    return WSProfileAttributeID.WSProfile_CustDescr29;
                case 30:
                    return WSProfileAttributeID.WSProfile_CustDescr30;
                default:
                    Log.Warn($"Encountered the unsupported custom description index {customIndex}");
                    return WSProfileAttributeID.WSProfile_CustDescr30;
            }
        }

        public static bool IsWellFormedIdString(string id)
        {
            // The expected format is "<dbId>!<dmNumber>" and we want to check if the user has forgotten the "!".
            const string pattern = "^[^!]+!\\d+$";
            // Null or empty is rejected before matching. The pattern needs at least one character
            // other than "!", one "!", then only digits: "DB01!123" passes, while "DB01123",
            // "DB01!12a" and "!5" fail. A match taking more than one second throws a timeout
            // exception.
            return !string.IsNullOrEmpty(id) &&
                   Regex.Match(id, pattern, RegexOptions.None, TimeSpan.FromSeconds(1)).Success;
        }

        /// <summary>
        /// Writes the interface's values under the JSON keys the parser reads; activity_date,
        /// email, security_policy and subtype are not written.
        /// </summary>
        public static string GetJsonRepresentation(IWFolder iwFolder)
        {
            var folderJson = new JObject();
            folderJson.Add("database", iwFolder.Database);
            folderJson.Add("default_security", iwFolder.DefaultSecurity);
            folderJson.Add("description", iwFolder.Description);
            folderJson.Add("edit_date", iwFolder.EditDate);
            var effectiveSecurity = iwFolder.EffectiveRights.ToString();
            // The enum's ToString text, which the parser reads back with Enum.Parse.
            folderJson.Add("effective_security", effectiveSecurity);
            folderJson.Add("folder_type", iwFolder.Folder_Type);
            folderJson.Add("has_documents", iwFolder.Has_Documents);
            folderJson.Add("has_subfolders", iwFolder.Has_SubFolders);
            folderJson.Add("id", iwFolder.ID);
            folderJson.Add("is_container_saved_search", iwFolder.Is_Container_Saved_Search);
            folderJson.Add("is_content_saved_search", iwFolder.Is_Content_Saved_Search);
            folderJson.Add("is_external_as_normal", iwFolder.Is_External_as_normal);
            folderJson.Add("name", iwFolder.Name);
            folderJson.Add("owner_description", iwFolder.Owner_Description);
            folderJson.Add("owner", iwFolder.Owner);
            folderJson.Add("parent_id", iwFolder.Parent_ID);
            // The profile block and workspace fields are written only for WFolder instances,
            // because they come from members outside IWFolder.
            if (iwFolder is WFolder wFolder)
            {
                var profile = new JObject();
                profile.Add("class", wFolder.GetAttributeValueByID(WSProfileAttributeID.WSProfile_Class)?.ToString());
                profile.Add("class_description", wFolder.GetAttributeValueByID(WSProfileAttributeID.WSProfile_ClassDescription)?.ToString());
                profile.Add("subclass", wFolder.GetAttributeValueByID(WSProfileAttributeID.WSProfile_Subclass)?.ToString());
                profile.Add("subclass_description", wFolder.GetAttributeValueByID(WSProfileAttributeID.WSProfile_SubclassDescription)?.ToString());
                folderJson.Add("profile", profile);
            }
            folderJson.Add("view_type", iwFolder.View_Type);
            if (iwFolder is WFolder folder)
            {
                folderJson.Add("workspace_name", folder.Workspace_Name);
                folderJson.Add("workspace_id", folder.Workspace_ID);
            }
            // The enum name in lower case, e.g. WSType_Folder is written as "wstype_folder".
            var wsType = iwFolder.WSType.ToString().ToLower();
            folderJson.Add("wstype", wsType);
            return folderJson.ToString();
        }

        /// <summary>
        /// Translates keys of the JSON "profile" object to attribute IDs for DocumentProfile.
        /// Interpolated keys produce plain text, e.g. $"custom{1}" is "custom1". Descriptions exist
        /// for 1..12, 29 and 30, and custom31 is included although PopulateDefaultDocumentProfile
        /// stops at 30. Static field initializers run before any instance is created, so the table
        /// is filled before any constructor uses it.
        /// </summary>
        private static readonly Dictionary<string, WSProfileAttributeID> SDocumentProfileMapping =
            new Dictionary<string, WSProfileAttributeID>
            {
                // Top-level attributes
                {"author", WSProfileAttributeID.WSProfile_Author},
                {"author_description", WSProfileAttributeID.WSProfile_AuthorDescription},
                {"class", WSProfileAttributeID.WSProfile_Class},
                {"class_description", WSProfileAttributeID.WSProfile_ClassDescription},
                {"subclass", WSProfileAttributeID.WSProfile_Subclass},
                {"subclass_description", WSProfileAttributeID.WSProfile_SubclassDescription},

                // Custom attributes
                {$"custom{1}", WSProfileAttributeID.WSProfile_Custom1},
                {$"custom{1}_description", WSProfileAttributeID.WSProfile_CustDescr1},
                {$"custom{2}", WSProfileAttributeID.WSProfile_Custom2},
                {$"custom{2}_description", WSProfileAttributeID.WSProfile_CustDescr2},
                {$"custom{3}", WSProfileAttributeID.WSProfile_Custom3},
                {$"custom{3}_description", WSProfileAttributeID.WSProfile_CustDescr3},
                {$"custom{4}", WSProfileAttributeID.WSProfile_Custom4},
                {$"custom{4}_description", WSProfileAttributeID.WSProfile_CustDescr4},
                {$"custom{5}", WSProfileAttributeID.WSProfile_Custom5},
                {$"custom{5}_description", WSProfileAttributeID.WSProfile_CustDescr5},
                {$"custom{6}", WSProfileAttributeID.WSProfile_Custom6},
                {$"custom{6}_description", WSProfileAttributeID.WSProfile_CustDescr6},
                {$"custom{7}", WSProfileAttributeID.WSProfile_Custom7},
                {$"custom{7}_description", WSProfileAttributeID.WSProfile_CustDescr7},
                {$"custom{8}", WSProfileAttributeID.WSProfile_Custom8},
                {$"custom{8}_description", WSProfileAttributeID.WSProfile_CustDescr8},
                {$"custom{9}", WSProfileAttributeID.WSProfile_Custom9},
                {$"custom{9}_description", WSProfileAttributeID.WSProfile_CustDescr9},
                {$"custom{10}", WSProfileAttributeID.WSProfile_Custom10},
                {$"custom{10}_description", WSProfileAttributeID.WSProfile_CustDescr10},
                {$"custom{11}", WSProfileAttributeID.WSProfile_Custom11},
                {$"custom{11}_description", WSProfileAttributeID.WSProfile_CustDescr11},
                {$"custom{12}", WSProfileAttributeID.WSProfile_Custom12},
                {$"custom{12}_description", WSProfileAttributeID.WSProfile_CustDescr12},
                {$"custom{13}", WSProfileAttributeID.WSProfile_Custom13},
                {$"custom{14}", WSProfileAttributeID.WSProfile_Custom14},
                {$"custom{15}", WSProfileAttributeID.WSProfile_Custom15},
                {$"custom{16}", WSProfileAttributeID.WSProfile_Custom16},
                {$"custom{17}", WSProfileAttributeID.WSProfile_Custom17},
                {$"custom{18}", WSProfileAttributeID.WSProfile_Custom18},
                {$"custom{19}", WSProfileAttributeID.WSProfile_Custom19},
                {$"custom{20}", WSProfileAttributeID.WSProfile_Custom20},
                {$"custom{21}", WSProfileAttributeID.WSProfile_Custom21},
                {$"custom{22}", WSProfileAttributeID.WSProfile_Custom22},
                {$"custom{23}", WSProfileAttributeID.WSProfile_Custom23},
                {$"custom{24}", WSProfileAttributeID.WSProfile_Custom24},
                {$"custom{25}", WSProfileAttributeID.WSProfile_Custom25},
                {$"custom{26}", WSProfileAttributeID.WSProfile_Custom26},
                {$"custom{27}", WSProfileAttributeID.WSProfile_Custom27},
                {$"custom{28}", WSProfileAttributeID.WSProfile_Custom28},
                {$"custom{29}", WSProfileAttributeID.WSProfile_Custom29},
                {$"custom{29}_description", WSProfileAttributeID.WSProfile_CustDescr29},
                {$"custom{30}", WSProfileAttributeID.WSProfile_Custom30},
                {$"custom{30}_description", WSProfileAttributeID.WSProfile_CustDescr30},
                {$"custom{31}", WSProfileAttributeID.WSProfile_Custom31},

                {"description", WSProfileAttributeID.WSProfile_Description}
            };
    }
}
