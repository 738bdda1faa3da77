/*
 * Lists the subclasses of one document class in a library, asking for up to 500, and returns them
 * as DocSubClass contracts. The parent class id is formatted into the path at construction. Get
 * times the call and logs the count of results, which is blank when the response or its data is
 * null.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "libraries/{library}/classes/{id}/subclasses" REST API
    /// </summary>
    public class WRestDocumentSubClass : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/classes/{1}/subclasses";

        /// <summary>
        /// parentId names the class whose subclasses are listed; both values go into the path
        /// verbatim.
        /// </summary>
        public WRestDocumentSubClass(string database, string parentId)
        {
            Operation = string.Format(OPERATION, database, parentId);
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
            public WRestResponseContracts.DocSubClass[] Results
            {
                get;
                protected set;
            }
        }
    }
}
