/*
 * Wraps the profile endpoint of the drive document API. A constructor fixes the operation path,
 * either the collection path or one document's path, and Get, Post and Patch all send that path
 * through the inherited Get, Post and Patch helpers. Get and Post ask the server to include server
 * URLs and paths, and they unwrap the "data" member of the JSON reply. Patch returns only the HTTP
 * status code. Each call is timed and its duration logged at debug level. The nested DataContract
 * classes set the JSON field names that are sent and received.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using weldaVo.Utilities;
using ImDMS;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// A class for the Get document profile REST WDrive API operation
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WDriveDocumentProfile : WDriveExternalApiBase
    {
        #region constants

        private const string OPERATION = "drive/api/documents/profile";
        private const string OPERATION_BY_ID = "drive/api/documents/profile/{0}";

        #endregion constants

        #region fields and props

        /// <summary>
        /// Set once in the constructor and never changed afterwards, so an instance always targets
        /// either all profiles or one document's profile.
        /// </summary>
        private string Operation { get; set; }

        #endregion fields and props

        #region public methods

        /// <summary>
        /// class constructor
        /// </summary>
        public WDriveDocumentProfile()
        {
            Operation = OPERATION;
        }

        /// <summary>
        /// constructor by doc ID
        /// </summary>
        /// <param name="docId"></param>
        public WDriveDocumentProfile(string docId)
        {
            // The document ID is inserted as-is after the last slash, e.g. docId "42" gives
            // "drive/api/documents/profile/42"; it is not URL-encoded here.
            Operation = string.Format(OPERATION_BY_ID, docId);
        }

        /// <summary>
        /// Gets the document profiles
        /// </summary>
        public DriveDocProfile[] Get()
        {
            Log.TraceEnter();
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // query
            var rsp = Get<GetData>(Operation, Query.Add("include_server_url", true)
                                                   .Add("include_paths", true));

            sw.Stop();
            Log.Debug(string.Format("performance: {0} ms", sw.ElapsedMilliseconds));
            Log.TraceExit();

            // Null when the inherited Get produced no parsed response; otherwise the "data" array,
            // which may itself be null if the reply lacked that member.
            return rsp?.Data;
        }

        /// <summary>
        /// Posts a path
        /// </summary>
        public DriveDocProfile Post(string path)
        {
            Log.TraceEnter();
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // The path travels in the JSON body rather than in the URL, with flags asking for
            // paths and the server URL in the returned profile.
            PostRequestData rqData = new PostRequestData();
            rqData.Path = path;
            rqData.IncludePaths = true;
            rqData.IncludeServerUrl = true;

            PostResponseData rspData = Post<PostRequestData, PostResponseData>(Operation, rqData);

            sw.Stop();
            Log.Debug(string.Format("performance: {0} ms", sw.ElapsedMilliseconds));
            Log.TraceExit();

            return rspData?.Data;
        }
        /// <summary>
        /// Overload for changing only the content type; the path is sent as an empty string rather
        /// than omitted, so the body still carries "path".
        /// </summary>
        public int Patch(string contentType)
        {
            return Patch(string.Empty, contentType);
        }
        public int Patch(string path, string contentType)
        {
            Log.TraceEnter();
            Stopwatch sw = new Stopwatch();
            sw.Start();

            PatchRequestData rqData = new PatchRequestData();
            rqData.Path = path;
            rqData.ContentType = contentType;

            // Unlike Get and Post, nothing is parsed; the status code from the inherited Patch
            // goes straight back to the caller.
            var statusCode = Patch<PatchRequestData>(Operation, rqData);

            sw.Stop();
            Log.Debug(string.Format("performance: {0} ms", sw.ElapsedMilliseconds));
            Log.TraceExit();

            return statusCode;
        }

        #endregion public methods


        /// <summary>
        /// The DataMember names set the snake_case keys of the JSON bodies, so renaming one changes
        /// the wire format.
        /// </summary>
        [DataContract]
        public class PostRequestData
        {
            [DataMember(Name = "path")]
            public string Path { set; get; }
            [DataMember(Name = "include_paths")]
            public bool IncludePaths { get; set; }
            [DataMember(Name = "include_server_url")]
            public bool IncludeServerUrl { get; set; } 
        }
        [DataContract]
        public class PostResponseData
        {
            [DataMember(Name = "data")]
            public DriveDocProfile Data { set; get; }
        }
        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public DriveDocProfile[] Data { set; get; }
        }
        [DataContract]
        public class PatchRequestData
        {
            [DataMember(Name = "path")]
            public string Path { set; get; }
            [DataMember(Name = "content_type")]
            public string ContentType { get; set; } 
        }
    }
}
