/*
 * Retrieves client records from a custom table, either from the recent list or from a library-wide
 * search. The constructor picks one of the two and sets a limit of 500. Get reads the reply into
 * GetData, whose data key holds a flat ClientData array. GetData2 and Results describe a shape in
 * which the array sits one level deeper, under data.results.
 */
using weldaVo.Utilities;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "customs/{customTable}/recent" or
    /// "libraries/{library}/customs/{customTable}/search" REST API
    /// 
    /// Note that if custom attributes are enabled then the custom 
    /// field names will match that defined in the custom attributes
    /// metadata table.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestClients : WRestApiBase
    {
        private const string OPERATION = @"customs/{0}/recent";
        private const string OPERATION_SEARCH = "libraries/{0}/customs/{1}/search"; 

        /// <summary>
        /// bRecent chooses the recent path, which ignores sLibrary; otherwise the search path uses
        /// both arguments. Example: (true, "LIB") gives customs/custom1/recent, and (false, "LIB",
        /// "custom2") gives libraries/LIB/customs/custom2/search.
        /// </summary>
        public WRestClients(bool bRecent, string sLibrary, string customTable = "custom1")
        {
            Operation = bRecent ? string.Format(OPERATION, customTable) : string.Format(OPERATION_SEARCH, sLibrary, customTable);
            Query.Add("limit", "500");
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
            // Logs only the item count, which is blank when the response or its array is null.
            Log.TraceExit(string.Format("{0}", oGetData?.Items?.Length));

            return oGetData;
        }

        /// <summary>
        /// Response data object
        /// this is used by v2/customs/{custom}/recent call
        /// </summary>
        [DataContract()]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.ClientData[] Items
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

        /// <summary>
        /// Response data object
        /// this is used by v2/libraries/{library}/customs/{custom}/search call
        /// </summary>
        public class GetData2
        {
            /// <summary>
            /// Here data is an object, not an array; its results key carries the items through
            /// Results.
            /// </summary>
            [DataMember(Name = "data")]
            public Results Results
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

        /// <summary>
        /// Inner object for GetData2; it holds the same ClientData items as GetData.Items, one
        /// level deeper.
        /// </summary>
        [DataContract()]
        public class Results
        {
            [DataMember(Name = "results")]
            public WRestResponseContracts.ClientData[] Items
            {
                get;
                protected set;
            }
        }
    }
}
