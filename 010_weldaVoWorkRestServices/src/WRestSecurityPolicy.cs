/*
 * Reads a security policy with a GET call, either for a whole library or for one folder in it,
 * depending on which constructor is used. The chosen path is fixed at construction, and the
 * response's "data" member deserializes into one SecurityPolicy contract.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    public class WRestSecurityPolicy : WRestApiBase
    {
        #region [ Constants ]

        private const string CommonOperation = "libraries/{0}/security-policy";
        private const string FolderOperation = "libraries/{0}/folders/{1}/security-policy";

        #endregion

        private readonly string _operation;

        /// <summary>
        /// Builds the library-wide path.
        /// </summary>
        public WRestSecurityPolicy(string library)
        {
            _operation = string.Format(CommonOperation, library);
        }
        /// <summary>
        /// Builds the folder-specific path; the folder id fills the second placeholder as given.
        /// </summary>
        public WRestSecurityPolicy(string library, string folderId)
        {
            _operation = string.Format(FolderOperation, library, folderId);
        }

        #region [ Public Methods ]

        public GetData Get()
        {
            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            var data = Get<GetData>(_operation, Query);
            stopwatch.Stop();
            // The elapsed time is written in the exit trace instead of a separate debug line.
            Log.TraceExit($"performance: {stopwatch.ElapsedMilliseconds} ms");
            return data;
        }
        #endregion

        #region [ GetData ]

        [DataContract]
        public class GetData
        {
            #region [ Properties ]

            /// <summary>
            /// Unlike most contracts here, this has a public setter, so callers can replace the
            /// policy after the call.
            /// </summary>
            [DataMember(Name = "data")]
            public WRestResponseContracts.SecurityPolicy SecurityPolicy { get; set; }

            #endregion
        }

        #endregion
    }
}
