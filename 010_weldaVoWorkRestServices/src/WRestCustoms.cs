/*
 * Searches one custom table in a library, where the caller passes the table segment in full, such
 * as custom1. Get sends the inherited Query with no parameters added by this class, times the call
 * and logs the number of CustomsData items returned. The envelope also carries the server's
 * total_count.
 */
using weldaVo.Utilities;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "libraries/{library}/customs/{custom}/search" REST API
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestCustoms : WRestApiBase
    {
        private const string OPERATION_SEARCH = @"libraries/{0}/customs/{1}/search";

        /// <summary>
        /// custom is inserted verbatim and must already be the path segment; WRestCustomTableSearch
        /// builds the same segment from a number instead.
        /// </summary>
        public WRestCustoms(string library, string custom)
        {
            Operation = string.Format(OPERATION_SEARCH, library, custom);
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
            sWatch.Stop();

            Log.Debug(string.Format("operation: {0}, query: {1}, performance: {2} ms", Operation, Query, sWatch.ElapsedMilliseconds));
            Log.TraceExit(string.Format("{0}", oGetData?.Items?.Length));

            return oGetData;
        }

        /// <summary>
        /// Response data object
        /// </summary>
        [DataContract()]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.CustomsData[] Items
            {
                get;
                protected set;
            }

            [DataMember(Name = "total_count")]
            public int TotalCount
            {
                get;
                protected set;
            }
        }
    }
}
