/*
 * Lists the child items of a category in a user's my-matters tree for a library, asking for up to
 * 500. Get fetches an envelope whose items are first read as the base MattersObject. It then
 * re-serializes each item and reads it again as MattersCategory or MattersWorkspaceShortcut,
 * according to its wstype, so callers get the subtype with its extra fields. Items with any other
 * wstype are logged as errors and left out of the returned array. The nested classes are the data
 * contracts for the envelope, the two item kinds and a shortcut's target.
 */
using weldaVo.Utilities;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "categories/{categoryId}/children" REST API
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestCategories : WRestApiBase
    {
        /// <summary>
        /// Three placeholders, in order: library, user and category id. They are filled once in the
        /// constructor.
        /// </summary>
        private const string OPERATION = @"libraries/{0}/users/{1}/my-matters/categories/{2}/children";

        /// <summary>
        /// string.Format inserts the arguments into the path verbatim. The 500 limit is added to
        /// the inherited Query here, once per instance.
        /// </summary>
        public WRestCategories(string library, string sUser, string sID)
        {
            Operation = string.Format(OPERATION, library, sUser, sID);
            Query.Add("limit", "500");
        }

        private string Operation
        {
            get;
            set;
        }

        public GetData Get()
        {
            Log.TraceEnter();

            System.Diagnostics.Stopwatch sWatch = new System.Diagnostics.Stopwatch();
            sWatch.Start();
            GetData oGetData = Get<GetData>(Operation, Query);
            // If there is no envelope or no item array, the conversion is skipped and oGetData is
            // returned as it is, which may be null.
            if (oGetData?.Items != null)
            {
                List<MattersObject> lMatters = new List<MattersObject>();
                foreach (MattersObject matter in oGetData.Items)
                {
                    // Round trip: the item was read as the base type, so it is written back to
                    // JSON and read again as the subtype that wstype selects.
                    string jsonString = WRestJsonConvert.ToJsonString(matter);
                    MattersObject m = null;

                    // The true argument makes the match case-insensitive, so "Folder" also counts.
                    // A null WSType matches neither string and ends in the error branch.
                    if (string.Compare(matter.WSType, "folder", true) == 0)
                    {
                        Log.Debug(string.Format("convert MattersObject to MattersCategory, id: {0}", matter.Id));
                        m = WRestJsonConvert.FromJsonString<MattersCategory>(jsonString);
                    }
                    else if (string.Compare(matter.WSType, "workspace_shortcut", true) == 0)
                    {
                        Log.Debug(string.Format("convert MattersObject to MattersWorkspaceShortcut, id: {0}", matter.Id));
                        m = WRestJsonConvert.FromJsonString<MattersWorkspaceShortcut>(jsonString);
                    }

                    // m stays null both for an unrecognized wstype and when the conversion yields
                    // null; either way the item is dropped rather than kept as a base object.
                    // Example: items with wstype folder, workspace_shortcut and document give a
                    // two-element array.
                    if (m != null)
                    {
                        lMatters.Add(m);
                    }
                    else
                    {
                        Log.Error(string.Format("failed to convert MattersObject, id: {0}, wstype: {1}", matter.Id, matter.WSType));
                    }
                }

                // Replaces the array, so Items.Length can be smaller than TotalCount, which keeps
                // the server's value.
                oGetData.Items = lMatters.ToArray();
            }
            sWatch.Stop();

            Log.Debug(string.Format("operation: {0}, query: {1}, performance: {2} ms", Operation, Query, sWatch.ElapsedMilliseconds));
            // Logs the total the server reported, not the number of items left after filtering.
            Log.TraceExit(string.Format("total count: {0}", oGetData?.TotalCount));

            return oGetData;
        }

        /// <summary>
        /// Response data object
        /// </summary>
        [DataContract()]
        public class GetData
        {
            /// <summary>
            /// The setters are public, unlike the other envelopes here, because Get replaces Items
            /// after deserialization.
            /// </summary>
            [DataMember(Name = "data")]
            public MattersObject[] Items
            {
                get;
                set;
            }

            [DataMember(Name = "total_count")]
            public int TotalCount
            {
                get;
                set;
            }
        }


        /// <summary>
        /// KnownType lists both subclasses so that a data contract serializer accepts them where a
        /// MattersObject is declared, as in GetData.Items after Get swaps in converted items.
        /// </summary>
        [DataContract]
        [KnownType(typeof(MattersCategory))]
        [KnownType(typeof(MattersWorkspaceShortcut))]
        public class MattersObject : IExtensibleDataObject
        {
            /// <summary>
            /// Under a data contract serializer, JSON members this class does not declare are kept
            /// here instead of being discarded. That is how subtype fields can come through when
            /// Get re-serializes a base instance.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// Selects the subtype that Get converts each item to.
            /// </summary>
            [DataMember(Name = "wstype")]
            public string WSType
            {
                get;
                protected set;
            }
            [DataMember(Name = "database")]
            public string Database
            {
                get;
                protected set;
            }
            [DataMember(Name = "default_security")]
            public string DefaultSecurity
            {
                get;
                protected set;
            }
            [DataMember(Name = "edit_date")]
            public string EditDate
            {
                get;
                protected set;
            }
            [DataMember(Name = "id")]
            public string Id
            {
                get;
                protected set;
            }
            [DataMember(Name = "name")]
            public string Name
            {
                get;
                protected set;
            }
        }

        /// <summary>
        /// Item type for wstype "folder"; adds folder and saved-search flags, ownership, class and
        /// workspace fields to the shared base members.
        /// </summary>
        [DataContract]
        public class MattersCategory : MattersObject
        {
            [DataMember(Name = "effective_security")]
            public string EffectiveSecurity
            {
                get;
                protected set;
            }
            [DataMember(Name = "folder_type")]
            public string FolderType
            {
                get;
                protected set;
            }
            [DataMember(Name = "category_type")]
            public string CategoryType
            {
                get;
                protected set;
            }
            [DataMember(Name = "has_subfolders")]
            public bool HasSubfolders
            {
                get;
                protected set;
            }
            [DataMember(Name = "has_documents")]
            public bool HasDocuments
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_container_saved_search")]
            public bool IsContainerSavedSearch
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_content_saved_search")]
            public bool IsContentSavedSearch
            {
                get;
                protected set;
            }
            /// <summary>
            /// Mapped from is_external; MattersWorkspaceShortcut maps the same key to IsExternal.
            /// </summary>
            [DataMember(Name = "is_external")]
            public bool Is_External
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_external_as_normal")]
            public bool IsExternalAsNormal
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_hidden")]
            public bool IsHidden
            {
                get;
                protected set;
            }
            [DataMember(Name = "description")]
            public string Description
            {
                get;
                protected set;
            }
            [DataMember(Name = "author")]
            public string Author
            {
                get;
                protected set;
            }
            [DataMember(Name = "owner")]
            public string Owner
            {
                get;
                protected set;
            }
            [DataMember(Name = "author_description")]
            public string AuthorDescription
            {
                get;
                protected set;
            }
            [DataMember(Name = "owner_description")]
            public string OwnerDescription
            {
                get;
                protected set;
            }
            [DataMember(Name = "class")]
            public string Class
            {
                get;
                protected set;
            }
            /// <summary>
            /// The subclass key maps here and sub_class maps to Sub_Class below; each is filled
            /// only when its own key is present in the payload.
            /// </summary>
            [DataMember(Name = "subclass")]
            public string SubClass
            {
                get;
                protected set;
            }
            /// <summary>
            /// A separate property from SubClass above, because the key is spelled differently.
            /// </summary>
            [DataMember(Name = "sub_class")]
            public string Sub_Class
            {
                get;
                protected set;
            }
            [DataMember(Name = "sub_class_description")]
            public string SubClassDescription
            {
                get;
                protected set;
            }
            [DataMember(Name = "parent_id")]
            public string ParentId
            {
                get;
                protected set;
            }
            [DataMember(Name = "subtype")]
            public string SubType
            {
                get;
                protected set;
            }
            [DataMember(Name = "view_type")]
            public string ViewType
            {
                get;
                protected set;
            }
            [DataMember(Name = "workspace_id")]
            public string WorkspaceId
            {
                get;
                protected set;
            }
            [DataMember(Name = "workspace_name")]
            public string WorkspaceName
            {
                get;
                protected set;
            }
        }

        /// <summary>
        /// Item type for wstype "workspace_shortcut"; Target holds the database, id, subtype and
        /// wstype of another object.
        /// </summary>
        [DataContract]
        public class MattersWorkspaceShortcut : MattersObject
        {
            [DataMember(Name = "has_subfolders")]
            public bool HasSubfolders
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_container_saved_search")]
            public bool IsContainerSavedSearch
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_content_saved_search")]
            public bool IsContentSavedSearch
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_external")]
            public bool IsExternal
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_external_as_normal")]
            public bool IsExternalAsNormal
            {
                get;
                protected set;
            }
            [DataMember(Name = "is_hidden")]
            public bool IsHidden
            {
                get;
                protected set;
            }
            [DataMember(Name = "owner")]
            public string Owner
            {
                get;
                protected set;
            }
            [DataMember(Name = "owner_description")]
            public string OwnerDescription
            {
                get;
                protected set;
            }
            [DataMember(Name = "parent_id")]
            public string ParentId
            {
                get;
                protected set;
            }
            [DataMember(Name = "iwl")]
            public string Iwl
            {
                get;
                protected set;
            }
            [DataMember(Name = "location")]
            public string Location
            {
                get;
                protected set;
            }
            [DataMember(Name = "description")]
            public string Description
            {
                get;
                protected set;
            }
            [DataMember(Name = "target")]
            public MattersWorkspaceTarget Target
            {
                get;
                protected set;
            }
        }

        /// <summary>
        /// Nested object under a shortcut's target key. It is read directly as part of the shortcut
        /// and does not go through the wstype conversion.
        /// </summary>
        [DataContract]
        public class MattersWorkspaceTarget
        {
            [DataMember(Name = "database")]
            public string Database
            {
                get;
                protected set;
            }
            [DataMember(Name = "id")]
            public string Id
            {
                get;
                protected set;
            }
            [DataMember(Name = "subtype")]
            public string SubType
            {
                get;
                protected set;
            }
            [DataMember(Name = "wstype")]
            public string WSType
            {
                get;
                protected set;
            }
        }
    }
}
