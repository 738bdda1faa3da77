/*
 * Browses the children of one folder in a library by POSTing filter and profile-field options to a
 * path built from the library and folder id. The response holds an array of FolderItem entries and
 * an overflow flag. Post rewrites each entry whose wstype is "document_shortcut" into a
 * FolderDocumentShortcut by a JSON round trip, so callers can type-check entries to reach shortcut
 * fields. The nested contracts define the request body and the shapes of the entries.
 */
using weldaVo.Utilities;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestFolderChildren : WRestApiBase
    {
        #region [ Constants ]
        /// <summary>
        /// The first placeholder takes the library and the second the folder id; both are inserted
        /// as given, with no escaping.
        /// </summary>
        private const string OPERATION = "libraries/{0}/folders/{1}/children/browse";

        #endregion
        /// <summary>
        /// The path is fixed at construction, so each instance targets one folder.
        /// </summary>
        public WRestFolderChildren(string library, string folderId)
        {
            Operation = string.Format(OPERATION, library, folderId);
        }

        #region [ Properties ]

        private string Operation { get; set; }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Returns null when the call yields no result; overflow is then false.
        /// </summary>
        public PostRetData Post(PostData data, out bool overflow)
        {
            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // The inherited Query is not passed here; only the body carries the options.
            var ret = Post<PostData, PostRetData>(Operation, data);
            // Entries are only converted when the response has a data array; a null ret or null
            // Data is returned unchanged.
            if (ret?.Data != null)
            {
                var folderItems = new List<FolderItem>();
                foreach (var fi in ret.Data)
                {
                    FolderItem folderItem;
                    // The match ignores case, so "Document_Shortcut" is converted as well; every
                    // other wstype is kept as the deserialized FolderItem.
                    if (string.Compare(fi.WsType, "document_shortcut", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        Log.Debug("convert FolderItem to FolderDocumentShortcut, id: " + fi.Id);
                        var json = WRestJsonConvert.ToJsonString(fi);
                        // FolderItem implements IExtensibleDataObject, so members it does not
                        // declare can be held in ExtensionData. Serializing it and reading it back
                        // as FolderDocumentShortcut is how those members become the typed
                        // properties of the subclass.
                        folderItem = WRestJsonConvert.FromJsonString<FolderDocumentShortcut>(json);
                    }
                    else
                    {
                        folderItem = fi;
                    }
                    folderItems.Add(folderItem);
                }
                // The converted array keeps the server's order and length; only the runtime type
                // of shortcut entries changes.
                ret.Data = folderItems.ToArray();
            }
            stopwatch.Stop();
            // Query is logged even though the Post call above does not send it.
            Log.Debug($"operation: {Operation}, query: {Query}, performance: {stopwatch.ElapsedMilliseconds} ms");
            // A null response gives false, so callers cannot tell a failed call from a complete
            // one by this flag alone.
            overflow = ret?.Overflow ?? false;
            Log.TraceExit($"count: {ret?.Data?.Length}");
            return ret;
        }

        #endregion

        #region [ PostData ]

        [DataContract]
        public class PostData
        {
            #region [ Properties ]

            /// <summary>
            /// With EmitDefaultValue false, a null filter dictionary is left out of the body rather
            /// than sent as null.
            /// </summary>
            [DataMember(Name = "filters", EmitDefaultValue = false)]
            public Dictionary<string, object> SearchFilters { get; set; }

            [DataMember(Name = "profile_fields", EmitDefaultValue = false)]
            public FolderChildrenProfileFields FolderChildrenProfileFields { get; set; }

            /// <summary>
            /// A limit of 0 is the default value and is omitted, so the server applies its own
            /// limit.
            /// </summary>
            [DataMember(Name = "limit", EmitDefaultValue = false)]
            public int Limit { get; set; }

            /// <summary>
            /// Serialized under the timezone_offset key; a value of 0 is omitted from the body.
            /// </summary>
            [DataMember(Name = "timezone_offset", EmitDefaultValue = false)]
            public int RecentDays { get; set; }
            #endregion
        }

        #endregion
        #region [ PostRetData ]

        [DataContract]
        public class PostRetData
        {
            #region [ Properties ]

            /// <summary>
            /// Post replaces this array with converted entries after deserialization, so its
            /// contents can be a mix of FolderItem and FolderDocumentShortcut.
            /// </summary>
            [DataMember(Name = "data")]
            public FolderItem[] Data { get; set; }

            /// <summary>
            /// Read by Post into its overflow out parameter.
            /// </summary>
            [DataMember(Name = "overflow")]
            public bool Overflow { get; set; }

            #endregion
        }

        #endregion

        #region [ FolderChildrenProfileFields ]

        [DataContract]
        public class FolderChildrenProfileFields
        {
            /// <summary>
            /// Lists the profile fields requested for documents; null leaves the key out.
            /// </summary>
            [DataMember(Name = "document", EmitDefaultValue = false)]
            public string[] DocumentProfileFields { get; set; }

            [DataMember(Name = "folder", EmitDefaultValue = false)]
            public string[] FolderProfileFields { get; set; }

        }

        #endregion
        #region [ FolderItem ]

        /// <summary>
        /// KnownType lets the serializer accept FolderDocumentShortcut wherever a FolderItem is
        /// declared.
        /// </summary>
        [DataContract]
        [KnownType(typeof(FolderDocumentShortcut))]
        public class FolderItem : IExtensibleDataObject
        {
            #region [ Fields ]

            /// <summary>
            /// Holds the members that the data contract does not declare, so they survive a round
            /// trip.
            /// </summary>
            private ExtensionDataObject _extensionDataObject;

            #endregion
            #region [ IExtensibleDataObject ]

            public ExtensionDataObject ExtensionData
            {
                get
                {
                    return _extensionDataObject;
                }
                set
                {
                    _extensionDataObject = value;
                }
            }

            #endregion
            #region [ Properties ]

            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "name")]
            public string Name { get; protected set; }

            /// <summary>
            /// Post reads this value to decide whether an entry is converted into a shortcut.
            /// </summary>
            [DataMember(Name = "wstype")]
            public string WsType { get; protected set; }
            #endregion
        }

        #endregion
        #region [ FolderDocumentShortcut ]

        /// <summary>
        /// Built from a FolderItem by the JSON round trip in Post; the inherited members keep their
        /// values.
        /// </summary>
        [DataContract]
        public class FolderDocumentShortcut : FolderItem
        {
            #region [ Properties ]

            [DataMember(Name = "document_number")]
            public long DocumentNumber { get; protected set; }

            [DataMember(Name = "shortcut_id")]
            public string ShortcutId { get; protected set; }

            [DataMember(Name = "iwl")]
            public string Iwl { get; protected set; }

            [DataMember(Name = "version")]
            public long Version { get; protected set; }

            /// <summary>
            /// Describes the document the shortcut points to, with its own database, id and number.
            /// </summary>
            [DataMember(Name = "target")]
            public FolderDocumentTarget Target { get; protected set; }


            #endregion
        }

        #endregion
        #region [ FolderDocumentTarget ]

        [DataContract]
        public class FolderDocumentTarget
        {
            #region [ Properties ]

            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "doc_type")]
            public string DocType { get; protected set; }

            [DataMember(Name = "document_number")]
            public long DocumentNumber { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "name")]
            public string Name { get; protected set; }

            [DataMember(Name = "type")]
            public string Type { get; protected set; }

            [DataMember(Name = "wstype")]
            public string WSType { get; protected set; }
            #endregion
        }

        #endregion
    }
}
