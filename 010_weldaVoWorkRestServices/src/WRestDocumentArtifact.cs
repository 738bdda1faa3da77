/*
 * Looks up the artifact record for one document in a library and returns its database and id. The
 * path is fixed at construction, and Get passes null instead of the inherited Query.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "libraries/{library}/document-artifacts/{docId}" REST API
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestDocumentArtifact : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/document-artifacts/{1}";

        public WRestDocumentArtifact(string library, string docId)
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
            // Null is passed in place of Query, unlike the other calls in this set.
            GetData oGetData = Get<GetData>(Operation, null);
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
            public DocumentArtifact Data
            {
                get;
                protected set;
            }
        }

        /// <summary>
        /// Only database and id are read from the data object; no other members of the artifact are
        /// mapped.
        /// </summary>
        [DataContract()]
        public class DocumentArtifact
        {
            [DataMember(Name = "database")]
            public string Database
            {
                get;
                protected set;
            }

            [DataMember(Name = "id")]
            public string Id
            {
                get;
                protected set;
            }
        }
    }
}
