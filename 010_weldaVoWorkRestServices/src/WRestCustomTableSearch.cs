/*
 * Searches the custom attribute metadata of one custom table in a library. The table number is the
 * integer value of the WCustomAttributType enum, and the path is built as customN from it. Get
 * sends the inherited Query with no parameters added by this class. It returns the items together
 * with the server's total count.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "libraries/{library}/customs/{custom}/search"
    /// REST API to get custom attribute metadata
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestCustomTableSearch : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/customs/custom{1}/search";

        private string Operation
        {
            get;
            set;
        }

        public WRestCustomTableSearch(string library, weldaVo.IWInterfaces.WCustomAttributType customType)
        {
            // Example: library "LIB" and a customType whose value is 3 give
            // libraries/LIB/customs/custom3/search. Unlike the sibling list calls, no limit is
            // added.
            Operation = string.Format(OPERATION, library, (int)customType);
        }

        public GetData Get()
        {
            Log.TraceEnter();

            System.Diagnostics.Stopwatch sWatch = new System.Diagnostics.Stopwatch();
            sWatch.Start();
            GetData oGetData = Get<GetData>(Operation, Query);
            sWatch.Stop();

            Log.Debug(string.Format("operation: {0}, query: {1}, performance: {2} ms", Operation, Query, sWatch.ElapsedMilliseconds));
            Log.TraceExit(string.Format("total count: {0}", oGetData?.TotalCount));

            return oGetData;
        }

        /// <summary>
        /// Response data object
        /// </summary>
        [DataContract()]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.CustomAttribute[] Items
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
