/*
 * Adds one audit entry to a document's history by POSTing a PostData body whose single
 * PostDataItem sits under the "audit" key. The path is built from the document's Database and ID,
 * and Post returns the int the base Post yields.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
	// /v2/libraries/{library}/documents/{document_id}/history

	public class WRestDocumentHistory : WRestApiBase
    {
        public WRestDocumentHistory(IWDocument wdoc)
		{
			Operation = string.Format(OPERATION, wdoc.Database, wdoc.ID);
        }

		[DataContract]
		public class PostDataItem
		{
			[DataMember(Name = "activity_code")]
			public int ActivityCode { get; set; }

			[DataMember(Name = "application")]
			public string Application { get; set; }

			[DataMember(Name = "comments")]
			public string Comments { get; set; }

			[DataMember(Name = "pages_printed", EmitDefaultValue = false)]
			public int PagesPrinted { get; set; }
		}

		[DataContract]
		public class PostData
		{
			[DataMember(Name = "audit")]
			public PostDataItem Item { get; set; }
		}

		// POST 
		public int Post(IWDocumentHistoryType activity, string comments, string application, int pagesPrinted = -1)
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			// A negative pagesPrinted becomes 0, which EmitDefaultValue false leaves out: the
			// default -1 sends no pages_printed, while 5 sends 5. The activity enum goes out as
			// its int value.
			var version = Post(Operation, new PostData
			{
				Item = new PostDataItem
				{
					ActivityCode = (int)activity,
					Comments = comments,
					Application = application,
					PagesPrinted = pagesPrinted < 0 ? 0 : pagesPrinted
				}
			});

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");

			Log.TraceExit();
			return version;
		}

		const string OPERATION = "libraries/{0}/documents/{1}/history";
		private string Operation { get; set; }
    }
}
