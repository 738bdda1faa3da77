/*
 * Fetches the current user's checked-out documents, asking for up to 500, as an array of
 * DocProfile contracts. The path has no parameters, so every instance builds the same operation.
 * Get times the call and logs the number of results.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "https://{host}/work/api/v2/documents/my-checked-out" REST API
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestCheckedOutDocuments : WRestApiBase
    {
        private const string OPERATION = @"documents/my-checked-out";

        /// <summary>
        /// The 500 limit is placed in the inherited Query at construction and is passed with every
        /// Get on this instance.
        /// </summary>
        public WRestCheckedOutDocuments()
        {
            Operation = OPERATION;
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

            Log.Debug(string.Format("performance: {0} ms", sWatch.ElapsedMilliseconds));
            // The count is blank when the response or its data array is null.
            Log.TraceExit(string.Format("count: {0}", oGetData?.Results?.Length));

            return oGetData;
        }

        /// <summary>
        /// Response data object
        /// </summary>
        [DataContract()]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.DocProfile[] Results
            {
                get;
                protected set;
            }
        }
    }
}
