/*
 * Fetches one user's details with a GET on a path built from a library and a user id, and returns
 * the single UserDetails object found under "data".
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using static weldaVo.iwObjects.WRestContracts;

namespace weldaVo.iwObjects
{
	// /v2/libraries/{library}/users/{id}

	public class WRestUserInfo : WRestApiBase
    {
        public WRestUserInfo(string library, string id)
		{
			Operation = string.Format(OPERATION, library, id);
        }

		[DataContract]
		public class GetData
		{
			[DataMember(Name = "data")]
			public UserDetails Item { get; protected set; }
		}

        // GET user details
		public GetData Get()
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			// Unlike WRestUsers, the "data" key here holds one object rather than an array, so
			// Item is not a collection.
			var data = Get<GetData>(Operation, Query);

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");
			
			Log.TraceExit();
			return data;
        }

		const string OPERATION = "libraries/{0}/users/{1}";
		private string Operation { get; set; }
    }
}
