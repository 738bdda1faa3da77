/*
 * Queues history entries for one document and sends them together in a single POST under the
 * "data" key. Load appends an item to LoadedItems, creating the list on first use. PostLoaded
 * sends the whole queue and then empties it. Post is Load followed by PostLoaded, so anything
 * queued earlier goes out in the same request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
	// /v2/libraries/{library}/documents/{document_id}/history

	public class WRestDocumentHistory2 : WRestApiBase
	{
		public WRestDocumentHistory2(IWDocument wdoc)
		{
			Operation = string.Format(OPERATION, wdoc.Database, wdoc.ID);
		}

		[DataContract]
		public class PostDataItem
		{
			[DataMember(Name = "activity_code")]
			public int ActivityCode { get; set; }

			[DataMember(Name = "application_name")]
			public string ApplicationName { get; set; }

            [DataMember(Name = "comments")]
			public string Comments { get; set; }
			
			[DataMember(Name = "duration", EmitDefaultValue = false)]
			public int Duration { get; set; }

			[DataMember(Name = "pages_printed", EmitDefaultValue = false)]
			public int PagesPrinted { get; set; }

			[DataMember(Name = "user", EmitDefaultValue = false)]
			public string User { get; set; }

			[DataMember(Name = "location", EmitDefaultValue = false)]
			public string Location { get; set; }

		}

		[DataContract]
		public class PostData
		{
			[DataMember(Name = "data")]
			public PostDataItem[] Items { get; set; }
		}

		// POST 
		public int Post(IWDocumentHistoryType activity, string comments, string application, string location = null, string user = null, int pagesPrinted = -1, int duration = -1)
		{
			Log.TraceEnter();

			Load(activity, comments, application, location, user, pagesPrinted, duration);

			var count = PostLoaded();

			Log.TraceExit();
			return count;
		}

		// load - then invoke the POST

		List<PostDataItem> LoadedItems { get; set; }

		public void Load(IWDocumentHistoryType activity, string comments, string application, string location = null, string user = null, int pagesPrinted = -1, int duration = -1)
		{
			if (LoadedItems == null)
			{
				LoadedItems = new List<PostDataItem>();
			}

			// An empty location or user becomes null and negative counts become 0, so
			// EmitDefaultValue false drops those fields: Load with duration -1 and user "" sends
			// neither duration nor user.
			LoadedItems.Add(new PostDataItem
			{
				ActivityCode = (int)activity,
				Comments = comments,
				ApplicationName = application,

				Location = String.IsNullOrEmpty(location) ? null : location,
				User = String.IsNullOrEmpty(user) ? null : user,

				PagesPrinted = pagesPrinted < 0 ? 0 : pagesPrinted,
				Duration = duration < 0 ? 0 : duration,
			});
		}

		public int PostLoaded()
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			// A null or empty queue throws. This also happens on a second PostLoaded with no Load
			// in between, since the list is cleared after each send.
			if (LoadedItems == null || !LoadedItems.Any())
			{
				throw new System.NullReferenceException("loaded items object is not set");
			}

			// LoadedItems is cleared once the post returns, so each queued entry is sent only once.
			var count = Post(Operation, new PostData
			{
				Items = LoadedItems.ToArray(),
			});
			// If the base Post throws, this line is skipped and the queued items stay for the next
			// PostLoaded.
			LoadedItems.Clear();

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");

			Log.TraceExit();
			return count;
		}

		const string OPERATION = "libraries/{0}/documents/{1}/history";
		private string Operation { get; set; }
	}
}
