/*
 * Fetches one workspace over REST. The constructor fills the library and workspace id into the
 * route once, and Get passes that route with Query to the generic base Get, then unwraps the node
 * from the response's data field. A missing response gives null, not an exception.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET one workspace: libraries/{library}/workspaces/{id}.
    /// </summary>
    public class WRestWorkspace : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/workspaces/{1}";

        public WRestWorkspace(string library, string workspaceId)
        {
            Operation = string.Format(OPERATION, library, workspaceId);
        }

        private string Operation { get; set; }

        public WorkspaceNode Get()
        {
            Log.TraceEnter();
            var data = Get<GetData>(Operation, Query);
            Log.TraceExit();
            return data?.Workspace;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WorkspaceNode Workspace { get; protected set; }
        }
    }
}
