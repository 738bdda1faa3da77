/*
 * Asks a library for the latest version of a document and returns only that version's id, wrapped
 * under the data key. The library and document id are fixed at construction. Get sends the
 * inherited Query with no parameters added by this class and logs only the elapsed time.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "libraries/{library}/documents/{docId}/versions/latest" REST API
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestDocumentVersionLatest : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/documents/{1}/versions/latest";

        public WRestDocumentVersionLatest(string library, string docId)
        {
            Operation = string.Format(OPERATION, library, docId);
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
            Log.TraceExit();

            return oGetData;
        }

        /// <summary>
        /// Response data object
        /// </summary>
        [DataContract()]
        public class GetData
        {
            [DataMember(Name = "data")]
            public VersionInfo Data
            {
                get;
                protected set;
            }
        }

        /// <summary>
        /// Only the id member is read from the version object; the contract maps no other members.
        /// </summary>
        [DataContract()]
        public class VersionInfo
        {
            [DataMember(Name = "id")]
            public string Id
            {
                get;
                protected set;
            }
        }
    }
}
