/*
 * Fetches the signed-in user's favorites for one library and upgrades document shortcuts to their
 * richer type. Get reads the list through the inherited Get, then walks the items. It re-reads
 * each document_shortcut entry as FavoritesDocumentShortcut by writing it to JSON and parsing it
 * back; other items stay as the base FavoritesObject. The rebuilt array replaces Items in the same
 * order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "libraries/{library}/my-favorites" REST API: the signed-in user's favorite
    /// workspaces, folders and documents.
    /// </summary>
    public class WRestMyFavorites : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/my-favorites";

        public WRestMyFavorites(string library)
        {
            Operation = string.Format(OPERATION, library);
        }

        protected string Operation { get; set; }

        /// <summary>
        /// Document shortcuts come back as FavoritesDocumentShortcut; the other items keep the base
        /// type.
        /// </summary>
        public GetData Get()
        {
            Log.TraceEnter();
            // A null result or a null Items array skips the conversion and is returned as is.
            GetData oGetData = Get<GetData>(Operation, Query);
            if (oGetData?.Items != null)
            {
                var items = new List<FavoritesObject>();
                foreach (FavoritesObject item in oGetData.Items)
                {
                    // The match ignores case, so "Document_Shortcut" converts too; a null WSType
                    // compares as not equal and the item stays a FavoritesObject.
                    if (string.Compare(item.WSType, "document_shortcut", true) == 0)
                        items.Add(WRestJsonConvert.FromJsonString<FavoritesDocumentShortcut>(WRestJsonConvert.ToJsonString(item)));
                    else
                        items.Add(item);
                }
                oGetData.Items = items.ToArray();
            }
            Log.TraceExit(string.Format("count: {0}", oGetData?.Items?.Length));
            return oGetData;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public FavoritesObject[] Items { get; set; }

            /// <summary>
            /// Read from total_count as the server sends it; Get does not check it against
            /// Items.Length.
            /// </summary>
            [DataMember(Name = "total_count")]
            public int TotalCount { get; set; }
        }

        [DataContract]
        [KnownType(typeof(FavoritesDocumentShortcut))]
        public class FavoritesObject : IExtensibleDataObject
        {
            /// <summary>
            /// DataContract serializers store members the contract does not name here, so unknown
            /// fields are kept with the object.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// Under Newtonsoft.Json, JSON properties with no member of their own, such as
            /// document_number, are collected here and written back out. This is what lets the
            /// round trip in Get fill the FavoritesDocumentShortcut fields.
            /// </summary>
            [Newtonsoft.Json.JsonExtensionData]
            private IDictionary<string, Newtonsoft.Json.Linq.JToken> ExtraData { get; set; }

            [DataMember(Name = "wstype")]
            public string WSType { get; protected set; }

            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "name")]
            public string Name { get; protected set; }
        }

        [DataContract]
        public class FavoritesDocumentShortcut : FavoritesObject
        {
            [DataMember(Name = "document_number")]
            public long DocumentNumber { get; protected set; }

            [DataMember(Name = "shortcut_id")]
            public string ShortcutId { get; protected set; }

            [DataMember(Name = "version")]
            public long Version { get; protected set; }
        }

        /// <summary>
        /// Target of a shortcut.
        /// </summary>
        [DataContract]
        public class FavoritesFolderShortcut
        {
            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "name")]
            public string Name { get; protected set; }

            [DataMember(Name = "wstype")]
            public string WSType { get; protected set; }

            [DataMember(Name = "folder_type")]
            public string FolderType { get; protected set; }
        }
    }
}
