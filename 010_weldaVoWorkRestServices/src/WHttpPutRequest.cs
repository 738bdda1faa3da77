/*
 * Sends HTTP PUT uploads through the upload base class. The Upload override only adds trace
 * entries around the base call, and the factory sets the method to PUT.
 */
using System.Net;
using ImDMS;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    public class WHttpPutRequest : WHttpUploadRequest
    {
        #region public methods

        public override void Upload(string requestUriString, string localFilePath, string inputJsonString, ref string responseAsJson)
        {
            Log.TraceEnter();

            base.Upload(requestUriString, localFilePath, inputJsonString, ref responseAsJson);

            Log.TraceExit();
        }

        #endregion public methods

        #region protected methods

        /// <summary>
        /// PUT is set after the base factory has built the request, so it replaces any method
        /// assigned there.
        /// </summary>
        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = base.CreateHttpWebRequest(requestUriString);
            request.Method = HTTP_METHOD_PUT;
            return request;
        }

        #endregion protected methods
    }
}
