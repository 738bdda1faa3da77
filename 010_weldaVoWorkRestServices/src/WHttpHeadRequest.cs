/*
 * Sends HTTP HEAD requests, where only the status and headers of a resource matter. Execute
 * follows the GET flow of reset, build, send, catch and time. It does no auth-token check and
 * writes no trace enter or exit entries. Errors are stored in LastReturnCode, LastException and
 * the reply string instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using ImDMS;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Http Head request
    /// </summary>
    public class WHttpHeadRequest : WHttpRequest
    {
        #region public methods
        /// <summary>
        /// HTTP HEAD request
        /// </summary>
        /// <param name="requestUriString"></param>
        /// <param name="responseAsJson"></param>
        public void Execute(string requestUriString, ref string responseAsJson)
        {
            Log.Debug(string.Format("request: {0}{1}", requestUriString,
                        string.IsNullOrEmpty(OpId) ? "" : ", op-id: " + OpId));

            LastReturnCode = 0;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                HttpWebRequest request = CreateHttpWebRequest(requestUriString);
                if (request == null)
                {
                    throw new Exception("CreateHttpWebRequest failed");
                }

                // HEAD replies carry no body under HTTP, so on success little or nothing lands in
                // responseAsJson.
                GetHttpWebResponse(request, ref responseAsJson);
            }
            catch (WebException webEx)
            {
                HandleWebException(webEx, 
                         string.Format("{0}::{1}",
                             MethodBase.GetCurrentMethod().DeclaringType,
                             MethodBase.GetCurrentMethod().Name), 
                             ref responseAsJson);
            }
            catch ( Exception ex )
            {
                Log.PublishException( ExceptionType.Error,
						ex,
						string.Format("{0}::{1}",
					        MethodBase.GetCurrentMethod().DeclaringType,
					        MethodBase.GetCurrentMethod().Name) );
				// probably not possible to connect to the server
				responseAsJson = ex.Message;
                LastReturnCode = (int)iRestServiceApiReturnCodes.INTERNAL_ERROR;
                LastException = ex;
            }

            sw.Stop();
            Log.Debug(string.Format("request execution time: {0} ms", sw.ElapsedMilliseconds));
        }

        #endregion public methods

        #region protected methods

        /// <summary>
        /// Builds the request directly with WebRequest.Create instead of calling the base factory.
        /// It therefore sets the proxy, method and JSON content type itself and relies on
        /// ApplyCommonRequestSettings for the shared settings. Changes made to the base factory do
        /// not reach HEAD requests.
        /// </summary>
        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUriString);
			request.Proxy = imWebRequest.GetSystemWebProxy();
			request.Method = HTTP_METHOD_HEAD;
			request.ContentType = "application/json; charset=utf8";
            ApplyCommonRequestSettings(request);
            return request;
		}
        #endregion protected methods
    }
}
