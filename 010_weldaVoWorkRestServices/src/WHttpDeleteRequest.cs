/*
 * Sends an HTTP DELETE through the shared write-request path, using an empty body.
 */
using System.Net;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    public class WHttpDeleteRequest : WHttpWriteRequest
    {
        #region public methods

        public void Execute(string requestUriString, ref string responseAsJson)
        {
            Log.TraceEnter();

            // This overload always hands an empty string to the base write Execute as the request
            // body.
            base.Execute(requestUriString, "", ref responseAsJson);

            Log.TraceExit();
        }

        #endregion public methods

        #region protected methods

        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = base.CreateHttpWebRequest(requestUriString);
            // Set after the base factory has run, so it replaces whatever method the base
            // assigned.
            request.Method = HTTP_METHOD_DELETE;
            return request;
        }

        #endregion protected methods
    }
}
