/*
 * Reads the name-value pairs of one folder with a GET call. The library and folder id are
 * formatted into the path once at construction. The "data" member deserializes into a
 * string-to-string dictionary.
 */
using weldaVo.Utilities;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestFolderNameValuePairs : WRestApiBase
    {
        #region [ Constants ]

        private const string OPERATION = "libraries/{0}/folders/{1}/name-value-pairs";

        #endregion


        /// <summary>
        /// Both values are inserted into the path as given, so each instance serves one folder.
        /// </summary>
        public WRestFolderNameValuePairs(string library, string folderId)
        {
            Operation = string.Format(OPERATION, library, folderId);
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
            // Sends the inherited Query with the request and logs it with the elapsed time.
            var data = Get<GetData>(Operation, Query);
            stopwatch.Stop();
            Log.Debug($"operation: {Operation}, query: {Query}, performance: {stopwatch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return data;
        }

        #endregion
        #region [ NameValues ]

        [DataContract]
        public class GetData
        {
            #region [ Properties ]

            /// <summary>
            /// Null when the response has no data member.
            /// </summary>
            [DataMember(Name = "data")]
            public FolderItems Items { get; protected set; }

            #endregion
        }

        #endregion
        #region [ NameValue ]

        /// <summary>
        /// As a CollectionDataContract, the dictionary is read directly from the JSON object's keys
        /// and values.
        /// </summary>
        [CollectionDataContract]
        public class FolderItems : Dictionary<string, string>
        { }

        #endregion
    }
}
