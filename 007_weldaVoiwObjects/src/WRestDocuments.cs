/*
 * Lists the documents in one library with a GET on its documents path, where the profiles arrive
 * nested under "data" and then "results".
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using static weldaVo.iwObjects.WRestContracts;

namespace weldaVo.iwObjects
{
	// /v2/libraries/{library}/documents

	public class WRestDocuments : WRestApiBase
	{
		public WRestDocuments(string library)
		{
			Operation = string.Format(OPERATION, library);
		}

		[DataContract]
		public class Results
		{
			[DataMember(Name = "results")]
			public DocProfile[] Items { get; protected set; }
		}

		[DataContract]
		public class GetData
		{
			[DataMember(Name = "data")]
			public Results Data { get; protected set;}
		}

        // GET all documents in library
		public GetData Get()
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

            var data = Get<GetData>(Operation, Query);

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");
			
            // The null-conditional chain keeps the exit log from throwing when the response, its
            // data or its results are missing. The count is then logged empty.
            Log.TraceExit($"count: {data?.Data?.Items?.Length}");            
            return data;
        }

		const string OPERATION = "libraries/{0}/documents";
		private string Operation { get; set; }
	}
}
