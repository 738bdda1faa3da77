/*
 * Uploads a file together with its e-mail or new-document profile to a folder's documents endpoint
 * and returns the created document's profile. Extra HTTP headers placed in Headers are copied onto
 * the request when it is built, before the upload starts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// POST (upload) a document into a folder: libraries/{library}/folders/{id}/documents, the file
    /// and its profile in one multipart request. Headers are added to the request as given.
    /// </summary>
    public class WRestFolderDocuments : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/folders/{1}/documents";

        public WRestFolderDocuments(string library, string folderId) : this(OPERATION, library, folderId)
        {
        }

        /// <summary>
        /// Lets subclasses such as the import endpoint reuse the same upload with another path
        /// template.
        /// </summary>
        protected WRestFolderDocuments(string operation, string library, string folderId)
        {
            Operation = string.Format(operation, library, folderId);
        }

        private string Operation { get; set; }

        /// <summary>
        /// Fill this before calling Post, because the headers are read only when the request is
        /// built.
        /// </summary>
        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();

        public RetData Post(string uploadFilePath, WRestRequestContracts.EmailUploadProfile profile)
        {
            Log.TraceEnter();
            var ret = Upload<WHttpPostRequest, WRestRequestContracts.EmailUploadProfile, RetData>(Operation, uploadFilePath, profile);
            Log.TraceExit(ret?.Profile?.Id);
            return ret;
        }

        public RetData Post(string uploadFilePath, WRestRequestContracts.NewDocumentUploadProfile profile)
        {
            Log.TraceEnter();
            var ret = Upload<WHttpPostRequest, WRestRequestContracts.NewDocumentUploadProfile, RetData>(Operation, uploadFilePath, profile);
            Log.TraceExit(ret?.Profile?.Id);
            return ret;
        }

        /// <summary>
        /// Runs for every request that CreateRequest builds. The headers are set after the base has
        /// applied the token and the domain.
        /// </summary>
        protected override void ApplySession(WHttpRequest request)
        {
            base.ApplySession(request);
            foreach (var header in Headers)
            {
                request.Headers[header.Key] = header.Value;
            }
        }

        [DataContract]
        public class RetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.DocProfile Profile { get; protected set; }
        }
    }
}
