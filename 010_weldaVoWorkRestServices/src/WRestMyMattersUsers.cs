/*
 * Lists the my-matters subscriptions available to one user in a library with a GET call, asking
 * for up to 500 entries. The user-detail array is read from the response's "data" member.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestMyMattersUsers : WRestApiBase
    {
        #region [ Constants ]

        private const string OPERATION = "libraries/{0}/users/{1}/my-matters/available-subscriptions";

        #endregion


        public WRestMyMattersUsers(string library, string strUserID)
        {
            Operation = string.Format(OPERATION, library, strUserID);
            // The limit goes into the inherited Query, which Get sends with the request.
            Query.Add("limit", "500");
        }

        #region [ Properties ]

        private string Operation { get; set; }

        #endregion

        #region [ Public Methods ]

        public GetData Get()
        {

            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // The path is fixed by the constructor; only Query varies between calls.
            var data = Get<GetData>(Operation, Query);
            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            Log.TraceExit($"count: {data?.Items?.Length}");
            return data;
        }

        #endregion
        #region [ GetData ]

        [DataContract]
        public class GetData
        {
            #region [ Properties ]

            /// <summary>
            /// Null when the response has no data member; the exit log then shows an empty count.
            /// </summary>
            [DataMember(Name = "data")]
            public WRestResponseContracts.MyMattersUserDetail[] Items { get; protected set; }

            #endregion
        }
        #endregion
    }
}
