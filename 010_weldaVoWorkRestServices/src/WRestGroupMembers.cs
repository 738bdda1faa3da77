/*
 * Lists the members of one group in a library with a GET call. The response gives an array of user
 * details and a total count. The item count is logged on exit.
 */
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestGroupMembers : WRestApiBase
    {
        #region [ Constants ]

        private const string OPERATION = "libraries/{0}/groups/{1}/members";

        #endregion


        /// <summary>
        /// The group id fills the second placeholder and is inserted as given.
        /// </summary>
        public WRestGroupMembers(string library, string groupId)
        {
            Operation = string.Format(OPERATION, library, groupId);
        }

        #region [ Properties ]

        private string Operation { get; set; }

        #endregion

        public GetData Get()
        {
            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            var data = Get<GetData>(Operation, Query);
            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            // Logs an empty count when the response or its items are null.
            Log.TraceExit($"count: {data?.Items?.Length}");
            return data;
        }

        #region [ GetData ]

        [DataContract]
        public class GetData
        {
            #region [ Properties ]

            [DataMember(Name = "data")]
            public WRestResponseContracts.UserDetails[] Items { get; protected set; }

            /// <summary>
            /// Comes from the server and can differ from Items.Length when the server returns only
            /// part of the members.
            /// </summary>
            [DataMember(Name = "total_count")]
            public int TotalCount { get; set; }

            #endregion
        }

        #endregion

    }
}
