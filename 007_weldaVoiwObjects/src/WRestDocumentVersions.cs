/*
 * Lists a document's versions and uploads a file as a new version through the REST "versions"
 * operation. The constructor fixes the path from the document's database and ID. Get deserializes
 * the reply's "data" array of profiles. Post builds a JSON body with a lock flag, an optional
 * checkout path, the file size and an audit entry, and sends it with the file through the base
 * class's Upload. Both methods log their elapsed time at debug level.
 */
namespace weldaVo.iwObjects
{
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using weldaVo.Utilities;
    using IWInterfaces;

    public class WRestDocumentVersions : WRestApiBase
    {
        /// <summary>
        /// {0} is the document's database and {1} its ID, as filled in by the constructor.
        /// </summary>
        private const string OPERATION = "libraries/{0}/documents/{1}/versions";

        public WRestDocumentVersions(IWDocument wdoc)
        {
            this.Operation = string.Format(OPERATION, wdoc.Database, wdoc.ID);
        }

        #region Operation

        private string Operation { get; set; }

        public GetData Get()
        {
            Log.TraceEnter();

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // Query may carry parameters a caller added before calling Get, and they are appended
            // to the path.
            GetData retValues = base.Get<GetData>(this.Operation, this.Query);

            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            // The null-conditional chain logs an empty count instead of throwing when the result
            // or its array is null.
            Log.TraceExit(string.Format("count: {0}", retValues?.Items?.Length));
            return retValues;
        }

        /// <summary>
        /// Returns the profile of the new version, or null when the upload gets a code outside
        /// 200–202 or a reply that cannot be read; LastRequestError then holds the body.
        /// </summary>
        public WRestContracts.DocProfile Post(string uploadFilePath, string comments, bool keepLocked, string checkoutPath)
        {
            Log.TraceEnter();

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // CheckoutPath is filled only when keepLocked is true, and a null path is left out of
            // the JSON because of EmitDefaultValue. Size is the file's length in bytes, read
            // before the upload. Application is the current process name in upper case.
            var input = new PostData
            {
                KeepLocked = keepLocked,
                CheckoutPath = keepLocked ? checkoutPath : null,
                WarningsForRequiredAndDisabledFields = true,
                DocProfile = new WRestPostContracts.DocProfile
                {
                    Size = (int)IWorkFileInfo.CreateInstance(uploadFilePath).Length
                },
                Audit = new WRestPostContracts.Audit
                {
                    ActivityCode = 7,
                    Application = IWorkProcess.GetCurrentProcess().ProcessName.ToUpper(),
                    Comments = comments
                }
            };
            
            // WHttpPostRequest must derive from WHttpUploadRequest, or Upload throws before
            // sending anything.
            var data = this.Upload<WHttpPostRequest, PostData, RetData>(this.Operation, uploadFilePath, input);

            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            Log.TraceExit();

            if (data == null)
            {
                return null;
            }

            return data.Item;
        }

        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class GetData
        {
            [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Json")]
            [DataMember(Name = "data")]
            public WRestContracts.DocProfile[] Items { get; protected set; }

        }

        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class PostData
        {
            [DataMember(Name = "keep_locked")]
            public bool KeepLocked { get; set; }

            /// <summary>
            /// With EmitDefaultValue false, the "path" key is omitted entirely when CheckoutPath is
            /// null.
            /// </summary>
            [DataMember(Name = "path", EmitDefaultValue = false)]
            public string CheckoutPath { get; set; }

            [DataMember(Name = "warnings_for_required_and_disabled_fields")]
            public bool WarningsForRequiredAndDisabledFields { get; set; }

            [DataMember(Name = "audit", EmitDefaultValue = false)]
            public WRestPostContracts.Audit Audit { get; set; }

            [DataMember(Name = "doc_profile")]
            public WRestPostContracts.DocProfile DocProfile { get; set; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class RetData
        {
            /// <summary>
            /// The reply's "data" object is the profile of the version just created.
            /// </summary>
            [DataMember(Name = "data")]
            public WRestContracts.DocProfile Item { get; protected set; }

        }

        #endregion
    }
}
