/*
 * Looks up captions in one library with a GET on its captions path, filtered by an attribute alias
 * and a locale. It returns the DocCaption items under "data".
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using static weldaVo.iwObjects.WRestContracts;


namespace weldaVo.iwObjects
{
	// support retrieval of profile captions

    public class WRestProfileCaption: WRestApiBase
	{
		public WRestProfileCaption(string library)
		{
			Operation = string.Format(OPERATION, library);
		}

		[DataContract]
		public class GetData
		{
			[DataMember(Name = "data")]
			public DocCaption[] Items { get; protected set; }
		}

		// GET
		public GetData Get(WSProfileAttributeID attrId, int locale = 1033)
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			// The alias comes from ConvertFrom on attrId. Both values are added to the shared
			// Query before it is passed to the base Get.
			Query.Add("alias", ConvertFrom(attrId))
				 .Add("locale", locale);

			var data = Get<GetData>(Operation, Query);

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");

			Log.TraceExit();
			return data;
		}

		const string OPERATION = "libraries/{0}/captions";
		private string Operation { get; set; }
	}
}
