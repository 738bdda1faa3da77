/*
 * Lists the document classes defined in a library and returns them as DocClass contracts under the
 * data key. It adds no limit to the inherited Query. Get times the call and logs the count, which
 * is blank when no results came back.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "libraries/{library}/classes" REST API
    /// </summary>
    public class WRestDocumentClass : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/classes";

        public WRestDocumentClass(string database)
        {
            Operation = string.Format(OPERATION, database);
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
            public WRestResponseContracts.DocClass[] Results
            {
                get;
                protected set;
            }
        }
    }
}
