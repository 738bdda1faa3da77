/*
 * Reads recent emails through one endpoint in two ways. Get issues a GET and unwraps the "data"
 * member, then the "results" member, into email profiles. Post sends filters, profile fields and a
 * limit in a body, then returns the "data" array directly along with an overflow flag. Both use
 * the same fixed path, with no library in it.
 */
using weldaVo.Utilities;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestRecentEMails : WRestApiBase
    {
        #region [ Constants ]

        /// <summary>
        /// Has no placeholders, so it is used as is by both Get and Post.
        /// </summary>
        private const string OPERATION = "recent-email";

        #endregion

        /// <summary>
        /// Items sit two levels deep here, under data and then results, while Post reads them one
        /// level deep.
        /// </summary>
        public GetData Get()
        {

            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // Sends the inherited Query; the body-based options of PostData do not apply to this
            // call.
            var data = Get<GetData>(OPERATION, Query);
            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            // The null-conditional chain logs an empty count when any level is missing.
            Log.TraceExit(string.Format("count: {0}", data?.Results?.Items?.Length));
            return data;
        }

        /// <summary>
        /// Returns null when the call yields nothing; overflow is then false.
        /// </summary>
        public WRestResponseContracts.EmailProfileEx[] Post(PostData data, out bool overflow)
        {

            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // Query is not sent with the POST, though it is logged below.
            var ret = Post<PostData, PostRetData>(OPERATION, data);
            stopwatch.Stop();
            Log.Debug($"operation: {OPERATION}, query: {Query}, performance: {stopwatch.ElapsedMilliseconds} ms");
            // Stopping an already stopped Stopwatch has no effect, so this log line repeats the
            // same elapsed time.
            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            // A null response maps to false.
            overflow = ret?.Overflow ?? false;
            Log.TraceExit($"count: {ret?.Data?.Length}");
            return ret?.Data;
        }
        #region [ GetData ]

        [DataContract]
        public class GetData
        {
            #region [ Properties ]

            /// <summary>
            /// Null when the GET response has no data member; Results then wraps the actual array.
            /// </summary>
            [DataMember(Name = "data")]
            public Results Results { get; protected set; }

            #endregion
        }

        #endregion
        #region [ Results ]
        [DataContract]
        public class Results
        {
            #region [ Properties ]

            [DataMember(Name = "results")]
            public WRestResponseContracts.EmailProfileEx[] Items { get; protected set; }

            #endregion
        }
        #endregion
        #region [ PostData ]

        [DataContract]
        public class PostData
        {
            #region [ Properties ]

            /// <summary>
            /// Left out of the body when null.
            /// </summary>
            [DataMember(Name = "filters", EmitDefaultValue = false)]
            public Dictionary<string, object> searchFilters { get; set; }

            [DataMember(Name = "profile_fields", EmitDefaultValue = false)]
            public EmailProfileFields emailProfileFields { get; set; }

            [DataMember(Name = "limit", EmitDefaultValue = false)]
            public int Limit { get; set; }

            /// <summary>
            /// Serialized under the timezone_offset key; a value of 0 is omitted, as is a Limit of
            /// 0.
            /// </summary>
            [DataMember(Name = "timezone_offset", EmitDefaultValue = false)]
            public int RecentDays { get; set; }
            #endregion
        }

        [DataContract]
        public class EmailProfileFields
        {
            /// <summary>
            /// Field names requested for email profiles, sent under the "email" key inside
            /// profile_fields.
            /// </summary>
            [DataMember(Name = "email", EmitDefaultValue = false)]
            public string[] emailProfileFields { get; set; }

        }
        #endregion
        #region [ PostRetData ]

        [DataContract]
        public class PostRetData
        {
            #region [ Properties ]

            [DataMember(Name = "data")]
            public WRestResponseContracts.EmailProfileEx[] Data { get; protected set; }

            /// <summary>
            /// Passed out through Post's overflow parameter.
            /// </summary>
            [DataMember(Name = "overflow")]
            public bool Overflow { get; set; }

            #endregion
        }
        #endregion

    }
}
