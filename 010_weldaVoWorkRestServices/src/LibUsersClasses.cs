/*
 * Wraps a library's two user endpoints: WRestUser fetches one user profile by id, and WRestUsers
 * lists profiles, asking for 150 per request. Each class formats its route once in the
 * constructor. Its Get hands that route and the inherited Query to the inherited generic Get,
 * times the call and logs the elapsed milliseconds. The reply's data member maps to UserDetails,
 * as a single object or as an array.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>   GET the specific user profile.  /libraries/{id}/users/{id}.</summary>
    [ExcludeFromCodeCoverage]
    public class WRestUser : WRestApiBase
    {
        const string OPERATION = "libraries/{0}/users/{1}";

        public WRestUser(string library, string id)
        {
            // For example, library "L1" and id "7" give "libraries/L1/users/7".
            Operation = string.Format(OPERATION, library, id);
        }

        string Operation { get; set; }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.UserDetails Item { get; protected set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var obj = Get<GetData>(Operation, Query);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return obj;
        }
    }

    /// <summary>   GET the list of user profiles.  /libraries/{id}/users.</summary>
    [ExcludeFromCodeCoverage]
    public class WRestUsers : WRestApiBase
    {
        const string OPERATION = "libraries/{0}/users";

        public WRestUsers(string library)
        {
            _operation = string.Format(OPERATION, library);
            // Get makes a single request, so at most 150 profiles come back.
            Query.Add("limit", "150");
        }

        /// <summary>
        /// A readonly field holds the formatted route, so it cannot change for the life of the
        /// instance.
        /// </summary>
        private readonly string _operation;

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.UserDetails[] Items{ get; protected set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var obj = Get<GetData>(_operation, Query);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit($"count: {obj?.Items?.Length}");
            return obj;
        }
    }
}
