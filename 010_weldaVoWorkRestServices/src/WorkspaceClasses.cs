/*
 * Wraps workspace endpoints. WRestWorkspaceSecurity reads a workspace's access list, and
 * WRestWorkspacesSearch either lists workspaces or runs a search, choosing its route once from a
 * constructor flag. Each Get passes the fixed route and the inherited Query to the inherited
 * generic Get and times the call. The search class also posts a PostData filter body and accepts
 * two reply shapes: a flat data array for Post and a data.results wrapper for OnPremisePost. The
 * DataContract classes give the JSON names that the serializer behind the inherited calls reads
 * and writes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>   GET /libraries/{library_id}/workspaces/{workspace_id}/security'</summary>
    [ExcludeFromCodeCoverage]
    public class WRestWorkspaceSecurity : WRestApiBase
    {
        const string OPERATION = "libraries/{0}/workspaces/{1}/security";

        /// <summary>
        /// The second argument, named docId, is the workspace id placed in {1}.
        /// </summary>
        public WRestWorkspaceSecurity(string library, string docId)
        {
            Operation = string.Format(OPERATION, library, docId);
        }

        string Operation { get; set; }

        /// <summary>
        /// Has the same fields and mapping as the document security entry: allow_logon goes to
        /// IsDisabled and enabled goes to IsGroupEnabled.
        /// </summary>
        [DataContract]
        public class WorkspaceSecurity
        {
            [DataMember(Name = "id")]
            public string Id { get; protected set; }
            [DataMember(Name = "type")]
            public string Type { get; protected set; }
            [DataMember(Name = "access_level")]
            public string AccessLevel { get; protected set; }
            [DataMember(Name = "sid")]
            public string Sid { get; protected set; }
            [DataMember(Name = "name")]
            public string Name { get; protected set; }
            [DataMember(Name = "access")]
            public int Access { get; protected set; }
            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }
            [DataMember(Name = "allow_logon")]
            public bool IsDisabled { get; set; }

            [DataMember(Name = "enabled")]
            public bool IsGroupEnabled { get; set; }
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WorkspaceSecurity[] Items { get; protected set; }
            [DataMember(Name = "default_security")]
            public string DefaultSecurity { get; protected set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var obj = Get<GetData>(Operation, Query);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return obj;
        }
    }

    /// <summary>   GET/POST /workspaces/search.</summary>
    [ExcludeFromCodeCoverage]
    public class WRestWorkspacesSearch : WRestApiBase
    {
        const string OPERATION_SEARCH = "workspaces/search";
        const string OPERATION = "workspaces";

        public WRestWorkspacesSearch(bool bSearch)
        {
            // True targets workspaces/search and false the plain workspaces route. Get, Post and
            // OnPremisePost all use whichever was chosen.
            if (bSearch)
                Operation = OPERATION_SEARCH;
            else
                Operation = OPERATION;
        }

        string Operation { get; set; }

        [DataContract]
        public class Results
        {
            [DataMember(Name = "results")]
            public WRestResponseContracts.WorkspaceNode[] Items { get; protected set; }
        }

        [DataContract]
        public class GetData
        {
            /// <summary>
            /// The Get reply nests the workspaces under data.results, with total_count beside data.
            /// </summary>
            [DataMember(Name = "data")]
            public Results Results { get; protected set; }

            [DataMember(Name = "total_count")]
            public int TotalCount { get; protected set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var obj = Get<GetData>(Operation, Query);

            watch.Stop();
            Log.Debug($"operation: {Operation}, query: {Query}, performance: {watch.ElapsedMilliseconds} ms");
            // Logs only the number of workspaces returned, or nothing when any level is null.
            Log.TraceExit($"{obj?.Results?.Items?.Length}");
            return obj;
        }

        /// <summary>   Request/Response POST class containers.</summary>

        [DataContract]
        public class PostData
        {
            /// <summary>
            /// This is the search body. Because of EmitDefaultValue=false, a null filters or
            /// profile_fields member is left out of the JSON, and so is a limit or timezone_offset
            /// of zero.
            /// </summary>
            [DataMember(Name = "filters", EmitDefaultValue = false)]
            public System.Collections.Generic.Dictionary<string, object> searchFilters { get; set; }

            [DataMember(Name = "limit", EmitDefaultValue = false)]
            public int Limit { get; set; }

            /// <summary>
            /// The property RecentDays is sent under the JSON name timezone_offset.
            /// </summary>
            [DataMember(Name = "timezone_offset", EmitDefaultValue = false)]
            public int RecentDays { get; set; }

            [DataMember(Name = "profile_fields", EmitDefaultValue = false)]
            public WorkspaceProfileFields workspaceProfileFields { get; set; }
        }

        [DataContract]
        public class WorkspaceProfileFields
        {
            /// <summary>
            /// Serialized inside profile_fields as {"workspace":[...]}, and left out when null.
            /// </summary>
            [DataMember(Name = "workspace", EmitDefaultValue = false)]
            public string[] workspaceProfileFields { get; set; }
        }

        [DataContract]
        public class PostRetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.WorkspaceNode[] Data { get; protected set; }

            /// <summary>
            /// overflow is read from the reply beside data.
            /// </summary>
            [DataMember(Name = "overflow")]
            public bool Overflow { get; set; }
        }

        [DataContract]
        public class OnPremisePostRetData
        {
            [DataMember(Name = "data")]
            public Results Results { get; protected set; }

            [DataMember(Name = "overflow")]
            public bool Overflow { get; set; }
        }

        public PostRetData Post(PostData oData)
        {
            Log.TraceEnter();

            // Calls the inherited two-argument Post directly, so unlike OnPremisePost this path
            // logs no timing.
            var obj = Post<PostData, PostRetData>(Operation, oData);

            Log.TraceExit($"count: {obj?.Data?.Length}");

            return obj;
        }

        public OnPremisePostRetData OnPremisePost(PostData oData)
        {
            Log.TraceEnter();

            // Goes through the private one-argument helper below, which adds timing and makes the
            // same inherited call. Only the reply shape differs from Post.
            var obj = Post<PostData, OnPremisePostRetData>(oData);

            Log.TraceExit($"count: {obj?.Results?.Items?.Length}");

            return obj;
        }

        /// <summary>
        /// The one-argument signature keeps this helper apart from the inherited two-argument Post,
        /// which it calls with this instance's Operation.
        /// </summary>
        TOutput Post<TInput, TOutput>(TInput input) where TInput : class where TOutput : class
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var output = Post<TInput, TOutput>(Operation, input);

            watch.Stop();
            // Logs the route, the query text and the elapsed milliseconds for the search POST.
            Log.Debug($"operation: {Operation}, query: {Query}, performance: {watch.ElapsedMilliseconds} ms");

            Log.TraceExit();

            return output;
        }
    }
}
