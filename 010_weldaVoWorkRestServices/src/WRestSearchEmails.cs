/*
 * Searches documents and returns the results as email profiles by POSTing filters, profile fields
 * and a limit. The constructor selects a library-scoped search path or a global one, and the Post
 * response's "data" array is returned with its overflow flag.
 */
using weldaVo.Utilities;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestSearchEmails : WRestApiBase
    {
        #region [ Constants ]

        /// <summary>
        /// The library-scoped form; SEARCHOPERATION below is the global form without a library.
        /// </summary>
        private const string OPERATION = "libraries/{0}/documents/search";
        private const string SEARCHOPERATION = "documents/search";

        #endregion

        private readonly string _operation;

        public WRestSearchEmails(string database)
        {
            // A null or empty database selects the global search path; for example, "" gives
            // "documents/search" and "lib1" gives "libraries/lib1/documents/search".
            _operation = string.IsNullOrEmpty(database) ? SEARCHOPERATION : string.Format(OPERATION, database);
        }

        public WRestResponseContracts.EmailProfileEx[] Post(PostData data, out bool overflow)
        {

            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // Only the body is sent; the inherited Query is not passed.
            var ret = Post<PostData, PostRetData>(_operation, data);
            // A null response gives overflow false and a null return value.
            overflow = ret?.Overflow ?? false;
            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            Log.TraceExit($"count: {ret?.Data?.Length}");
            return ret?.Data;
        }

        #region [ PostData ]

        [DataContract]
        public class PostData
        {
            #region [ Properties ]

            /// <summary>
            /// Null filters are left out of the body.
            /// </summary>
            [DataMember(Name = "filters", EmitDefaultValue = false)]
            public Dictionary<string, object> SearchFilters { get; set; }

            [DataMember(Name = "profile_fields", EmitDefaultValue = false)]
            public DocProfileFields DocProfileFields { get; set; }

            [DataMember(Name = "limit", EmitDefaultValue = false)]
            public int Limit { get; set; }

            /// <summary>
            /// Serialized as timezone_offset; 0 is omitted, and Limit 0 is omitted the same way.
            /// </summary>
            [DataMember(Name = "timezone_offset", EmitDefaultValue = false)]
            public int RecentDays { get; set; }
            #endregion
        }

        [DataContract]
        public class DocProfileFields
        {
            /// <summary>
            /// Sent under "document" inside profile_fields; null leaves the key out.
            /// </summary>
            [DataMember(Name = "document", EmitDefaultValue = false)]
            public string[] ProfileFields { get; set; }

        }

        #endregion
        #region [ PostRetData ]

        [DataContract]
        public class PostRetData
        {
            #region [ Properties ]

            [DataMember(Name = "data")]
            public WRestResponseContracts.EmailProfileEx[] Data { get; protected set; }

            [DataMember(Name = "overflow")]
            public bool Overflow { get; set; }

            #endregion
        }
        #endregion
    }
}
