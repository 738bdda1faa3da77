/*
 * Fetches one folder with a GET and returns the folder node taken out of the data object.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET one folder: libraries/{library}/folders/{id}.
    /// </summary>
    public class WRestFolder : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/folders/{1}";

        public WRestFolder(string library, string folderId)
        {
            Operation = string.Format(OPERATION, library, folderId);
        }

        private string Operation { get; set; }

        public FolderNode Get()
        {
            Log.TraceEnter();
            var data = Get<GetData>(Operation, Query);
            Log.TraceExit();
            // Null both when the call fails, because the status is outside 200–202 or the body is
            // unreadable, and when the response has no data member.
            return data?.Folder;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public FolderNode Folder { get; protected set; }
        }
    }
}
