/*
 * Lists the folders directly under one workspace. The constructor builds the route from the
 * library and workspace id, and Get sends it with Query through the generic base Get. Get returns
 * the whole response envelope rather than just the array, so callers get both the folders and the
 * server's total_count.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET the folders directly under a workspace: libraries/{library}/workspaces/{id}/children.
    /// </summary>
    public class WRestWorkspaceChildren : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/workspaces/{1}/children";

        public WRestWorkspaceChildren(string library, string workspaceId)
        {
            Operation = string.Format(OPERATION, library, workspaceId);
        }

        private string Operation { get; set; }

        public GetData Get()
        {
            Log.TraceEnter();
            var data = Get<GetData>(Operation, Query);
            // The null-conditionals log an empty count instead of throwing when there is no
            // response or no data array.
            Log.TraceExit($"count: {data?.Folders?.Length}");
            return data;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public FolderNode[] Folders { get; protected set; }

            [DataMember(Name = "total_count")]
            public int TotalCount { get; protected set; }
        }
    }
}
