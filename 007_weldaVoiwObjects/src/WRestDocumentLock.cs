/*
 * Locks and unlocks one document through a lock path built from its Database and ID. Post sends
 * the checkout details and Delete removes the lock; each returns the int the base call yields and
 * logs its elapsed time.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using static weldaVo.iwObjects.WRestContracts;

namespace weldaVo.iwObjects
{
	// /v2/libraries/{library}/documents/{document_id}/lock

	public class WRestDocumentLock : WRestApiBase
	{
		public WRestDocumentLock(IWDocument wdoc)
		{
			Operation = string.Format(OPERATION, wdoc.Database, wdoc.ID);
		}

		[DataContract]
		public class PostData
		{
			[DataMember(Name = "path")]
			public String CheckoutPath { get; set; }

			[DataMember(Name = "comments", EmitDefaultValue = false)]
			public String CheckoutComment { get; set; }

			[DataMember(Name = "location", EmitDefaultValue = false)]
			public String CheckoutLocation { get; set; }

			[DataMember(Name = "due_date", EmitDefaultValue = false)]
			public DateTime CheckoutDueDate { get; set; }
		}

		// POST 
		public int Post(string checkoutPath, string checkoutComment = null, string checkoutLocation = null, DateTime checkoutDueDate = default(DateTime))
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			// CheckoutPath is always written, even when null. A null comment or location and the
			// default due date are omitted, because EmitDefaultValue false skips default values,
			// so Post with just a path sends only path.
			var version = Post<PostData>(Operation, new PostData {
				CheckoutPath = checkoutPath,
				CheckoutComment = checkoutComment,
				CheckoutDueDate = checkoutDueDate,
				CheckoutLocation = checkoutLocation
			});

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");

			Log.TraceExit();
			return version;
		}

		// DELETE
		public int Delete()
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			// Sends no body; the target is the same lock path that Post uses.
			var version = Delete(Operation);

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");

			Log.TraceExit();
			return version;
		}

		const string OPERATION = "libraries/{0}/documents/{1}/lock";
		private string Operation { get; set; }
	}
}
