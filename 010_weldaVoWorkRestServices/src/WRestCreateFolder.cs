/*
 * Creates a folder by posting a name and an optional owner to a subfolder endpoint. It returns the
 * new folder node, or null when the call fails.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// POST a new folder under a folder: libraries/{library}/folders/{id}/subfolders. The
    /// subclasses post under a workspace or a tab.
    /// </summary>
    public class WRestCreateFolder : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/folders/{1}/subfolders";

        public WRestCreateFolder(string library, string parentId) : this(OPERATION, library, parentId)
        {
        }

        /// <summary>
        /// Subclasses pass their own template; {0} takes the library and {1} the parent id.
        /// </summary>
        protected WRestCreateFolder(string operation, string library, string parentId)
        {
            Operation = string.Format(operation, library, parentId);
        }

        private string Operation { get; set; }

        public RetData Post(PostData data)
        {
            Log.TraceEnter();
            // When this returns null, LastReturnCode and LastRequestError hold the outcome of the
            // call.
            var ret = Post<PostData, RetData>(Operation, data);
            Log.TraceExit(ret?.Folder?.Id);
            return ret;
        }

        [DataContract]
        public class PostData
        {
            [DataMember(Name = "name")]
            public string Name { get; set; }

            /// <summary>
            /// Left out of the JSON when null, so the server receives no owner key.
            /// </summary>
            [DataMember(Name = "owner", EmitDefaultValue = false)]
            public string Owner { get; set; }
        }

        [DataContract]
        public class RetData
        {
            [DataMember(Name = "data")]
            public FolderNode Folder { get; protected set; }
        }
    }
}
