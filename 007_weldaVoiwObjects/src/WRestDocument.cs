/*
 * Addresses one document by library and id, and either reads its profile or downloads its file to
 * a local path. The operation path is fixed in the constructor; for example, library "ACTIVE" and
 * id "42" give "libraries/ACTIVE/documents/42", and the download uses that path with "/download"
 * appended.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.iwObjects
{
    // /v2/libraries/{library}/documents/{document_id}

    /// <summary>
    /// GET a document's profile; Download fetches its file (…/download) into a local file.
    /// </summary>
    public class WRestDocument : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/documents/{1}";

        public WRestDocument(string library, string docId)
        {
            Operation = string.Format(OPERATION, library, docId);
        }

        private string Operation { get; set; }

        public DocProfile Get()
        {
            Log.TraceEnter();
            var data = Get<GetData>(Operation, Query);
            // A missing response or profile yields null here rather than an exception.
            Log.TraceExit(data?.Profile?.Id);
            return data?.Profile;
        }

        public int Download(string localFilePath)
        {
            Log.TraceEnter();
            var request = CreateRequest<WHttpGetRequest>();
            request.Download(FormRequestUri(Operation + "/download"), localFilePath);
            OnPostExecute(request, null);
            // The result is the status code recorded for the request, not a byte count.
            Log.TraceExit($"{LastReturnCode}");
            return LastReturnCode;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public DocProfile Profile { get; protected set; }
        }
    }
}
