/*
 * Sends HTTP POST uploads through the upload base class, with an option to write the reply to a
 * file instead of returning it as a string.
 */
using System.Net;
using ImDMS;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    public class WHttpPostRequest : WHttpUploadRequest
    {

        #region public properties

        /// <summary>
        /// When true, HttpDownload sends the reply body to FilePath and responseAsJson is not
        /// filled from the body, so FilePath must be set beforehand.
        /// </summary>
        public bool WriteResponseToFile { get; set; }
        public string FilePath { get; set; }

        #endregion public properties

        #region public methods

        public override void Upload(string requestUriString, string localFilePath, string inputJsonString, ref string responseAsJson)
        {
            Log.TraceEnter();

            base.Upload(requestUriString, localFilePath, inputJsonString, ref responseAsJson);

            Log.TraceExit();
        }

        #endregion public methods

        #region protected methods

        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = base.CreateHttpWebRequest(requestUriString);
            request.Method = HTTP_METHOD_POST;
            return request;
        }

        /// <summary>
        /// Called on the upload path once the request is built. The asyncCall flag is passed
        /// unchanged to whichever branch runs.
        /// </summary>
        protected override void GetHttpWebResponse(HttpWebRequest request, ref string responseAsJson, bool asyncCall)
        {
            if (WriteResponseToFile)
            {
                HttpDownload(request, FilePath, asyncCall);
            }
            else
            {
                base.GetHttpWebResponse(request, ref responseAsJson, asyncCall);
            }
        }
        #endregion protected methods
    }
}
