/*
 * Fetches a document's security settings with a GET on a path built from its Database and ID. It
 * returns the entries under "data" as DocSecurity items together with the "default_security"
 * string.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using static weldaVo.iwObjects.WRestContracts;

namespace weldaVo.iwObjects
{
	// /v2/libraries/{library}/documents/{document_id}/security

	public class WRestDocumentSecurity: WRestApiBase
	{
		public WRestDocumentSecurity(IWDocument wdoc)
		{
			Operation = string.Format(OPERATION, wdoc.Database, wdoc.ID);
		}

		[DataContract]
		public class GetData
		{
			[DataMember(Name = "data")]
			public DocSecurity[] Items { get; protected set; }

			[DataMember(Name = "default_security")]
			public string DefaultSecurity { get; protected set; }
		}

		// GET property
		public GetData Get()
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			// Query is handed to the base Get unchanged; this class adds nothing to it.
			var data = Get<GetData>(Operation, Query);
			
			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");

			Log.TraceExit();
			return data;
		}

		const string OPERATION = "libraries/{0}/documents/{1}/security";
		private string Operation { get; set; }
	}
}
