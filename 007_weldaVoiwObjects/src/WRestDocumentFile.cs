/*
 * Uploads a local file as the new content of one document with a PUT to its file path, and returns
 * the document profile the upload yields. The PutData body carries the file size and an audit
 * entry. The path is fixed per instance from the document's Database and ID, so one instance
 * targets one document.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using static weldaVo.iwObjects.WRestContracts;

namespace weldaVo.iwObjects
{
    // Non-standard REST
	// PUT /v2/libraries/{library}/documents/{document_id}/file

	public class WRestDocumentFile : WRestApiBase
    {
        public WRestDocumentFile(IWDocument wdoc)
		{
			Operation = string.Format(OPERATION, wdoc.Database, wdoc.ID);
        }

		[DataContract]
		public class PutData
		{
			[DataMember(Name = "keep_locked")]
			public bool KeepLocked { get; set; }

			[DataMember(Name = "path", EmitDefaultValue = false)]
			public String CheckoutPath { get; set; }

			[DataMember(Name = "warnings_for_required_and_disabled_fields")]
			public bool WarningsForRequiredAndDisabledFields { get; set; }

			[DataMember(Name = "audit", EmitDefaultValue = false)]
			public WRestPostContracts.Audit Audit { get; set; }

			[DataMember(Name = "doc_profile")]
			public WRestPostContracts.DocProfile DocProfile { get; set; } 
		}

		// PUT 
		public DocProfile Put(string uploadFilePath, string comments, bool keepLocked, string checkoutPath)
		{
			Log.TraceEnter();

			var stopWatch = new Stopwatch();
			stopWatch.Start();

			// CheckoutPath is set only when the document stays locked. Otherwise it is null and,
			// with EmitDefaultValue false, left out of the body.
			var data = new PutData
            {
				KeepLocked = keepLocked,
				CheckoutPath = keepLocked ? checkoutPath : null,
				WarningsForRequiredAndDisabledFields = true,

				DocProfile = new WRestPostContracts.DocProfile { Size = (int)IWorkFileInfo.CreateInstance(uploadFilePath).Length },
				Audit = new WRestPostContracts.Audit { ActivityCode = 6, Application = IWorkProcess.GetCurrentProcess().ProcessName.ToUpper(), Comments = comments }
			};

			// Only Size is set on DocProfile, so its null Type is omitted. Audit's Duration and
			// PagesPrinted stay 0 and are omitted for the same reason.
			var profile = Upload<WHttpPutRequest, PutData, DocProfile>(Operation, uploadFilePath, data);

			stopWatch.Stop();
			Log.Debug($"performance: {stopWatch.ElapsedMilliseconds} ms");
			
			Log.TraceExit();
			return profile;
        }

		const string OPERATION = "libraries/{0}/documents/{1}/file";
		private string Operation { get; set; }
    }
}
