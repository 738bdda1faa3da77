/*
 * Reads and updates the checkout record of one document through the REST "checkout" operation. The
 * constructor fixes the operation path from a library and a document ID. Get sends that path
 * through the base class's GET path and returns the JSON "data" wrapper, and Patch sends a new
 * checkout path as a PATCH body. Both calls time themselves and log the elapsed milliseconds at
 * debug level.
 */
namespace weldaVo.iwObjects
{
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using weldaVo.Utilities;
    using IWInterfaces;

    public class WRestDocumentCheckout : WRestApiBase
    {
        /// <summary>
        /// {0} is the library and {1} the document ID; for example "L" and "7" give
        /// "libraries/L/documents/7/checkout".
        /// </summary>
        private const string OPERATION = "libraries/{0}/documents/{1}/checkout";

        /// <summary>
        /// Takes the library from the document's Database and the ID from its ID.
        /// </summary>
        public WRestDocumentCheckout(IWDocument wdoc)
        {
            this.Operation = string.Format(OPERATION, wdoc.Database, wdoc.ID);
        }

        public WRestDocumentCheckout(string library, string docId)
        {
            this.Operation = string.Format(OPERATION, library, docId);
        }

        #region Operation

        private string Operation { get; set; }

        /// <summary>
        /// Returns null when the code is outside 200–202 or the reply cannot be read;
        /// LastReturnCode and LastRequestError then tell which happened.
        /// </summary>
        public GetData Get()
        {
            Log.TraceEnter();

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            GetData ret = base.Get<GetData>(this.Operation, this.Query);

            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            Log.TraceExit();
            return ret;
        }               

        /// <summary>
        /// Returns the raw status code, so success is 200–202 as judged by IsReturnCodeOK. Only the
        /// "path" field is sent.
        /// </summary>
        public int Patch(string checkoutPath)
        {
            Log.TraceEnter();

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            var patch = new PatchData
            {
                CheckoutPath = checkoutPath
            };
            var result = base.Patch(this.Operation, patch);

            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            Log.TraceExit();
            return result;
        }
        
        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestContracts.CheckoutDetails Item { get; protected set; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class PatchData
        {
            /// <summary>
            /// Sent as the single JSON key "path".
            /// </summary>
            [DataMember(Name = "path")]
            public string CheckoutPath { get; set; }
        }

        #endregion
    }
}
