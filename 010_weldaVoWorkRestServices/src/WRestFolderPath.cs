/*
 * Fetches the chain of folder nodes that leads to a folder and returns them as an array inside the
 * data object.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET the containers from the workspace down to a folder: libraries/{library}/folders/{id}/path.
    /// </summary>
    public class WRestFolderPath : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/folders/{1}/path";

        public WRestFolderPath(string library, string folderId)
        {
            Operation = string.Format(OPERATION, library, folderId);
        }

        private string Operation { get; set; }

        public GetData Get()
        {
            Log.TraceEnter();
            var data = Get<GetData>(Operation, Query);
            Log.TraceExit($"count: {data?.Path?.Length}");
            return data;
        }

        [DataContract]
        public class GetData
        {
            /// <summary>
            /// Holds the nodes in the order the server sends them; null when the response has no
            /// data key.
            /// </summary>
            [DataMember(Name = "data")]
            public FolderNode[] Path { get; protected set; }
        }
    }
}
