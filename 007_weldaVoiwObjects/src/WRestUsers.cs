/*
 * Lists the users of one library with a GET on its users path. It returns the UserDetails array
 * under "data" and logs the time taken and the count.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using static weldaVo.iwObjects.WRestContracts;

namespace weldaVo.iwObjects
{
	// /v2/libraries/{library}/users

	public class WRestUsers : WRestApiBase
    {
        public WRestUsers(string library)
		{
			Operation = string.Format(OPERATION, library);
        }

		[DataContract]
		public class GetData
		{
			[DataMember(Name = "data")]
			public UserDetails[] Items { get; protected set; }
		}

        // GET all users
		public GetData Get()
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			var data = Get<GetData>(Operation, Query);

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");
			
			// When the response or its array is null, the null-conditional chain logs an empty
			// count instead of throwing.
			Log.TraceExit($"count: {data?.Items?.Length}");            
			return data;
        }

		const string OPERATION = "libraries/{0}/users";
		private string Operation { get; set; }
    }
}
