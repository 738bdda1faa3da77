/*
 * Asks the server whether custom folders may be added under one library folder, optionally
 * checking flexible folders as well. It returns the flag found in the response's data object.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET whether the user may add folders of their own under a container:
    /// libraries/{library}/folders/{id}/operations?add_custom_folders[&amp;check_flexible_folders].
    /// </summary>
    public class WRestAddCustomFoldersOperation : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/folders/{1}/operations";

        public WRestAddCustomFoldersOperation(string library, string id, bool checkFlexibleFolders)
        {
            Operation = string.Format(OPERATION, library, id);
            // The operation name is sent as the value of an operation query parameter.
            // check_flexible_folders is added only when the caller asks for it.
            Query.Add("operation", "add_custom_folders");
            if (checkFlexibleFolders)
            {
                Query.Add("check_flexible_folders", true);
            }
        }

        private string Operation { get; set; }

        public GetData Get()
        {
            Log.TraceEnter();
            // Null when the status is outside 200–202 or the body cannot be parsed.
            var data = Get<GetData>(Operation, Query);
            Log.TraceExit($"{data?.Items?.AddCustomFolders}");
            return data;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public Operations Items { get; protected set; }
        }

        [DataContract]
        public class Operations
        {
            /// <summary>
            /// Nullable, so a response that lacks the key gives null rather than false.
            /// </summary>
            [DataMember(Name = "add_custom_folders")]
            public bool? AddCustomFolders { get; protected set; }
        }
    }
}
