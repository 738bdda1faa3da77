/*
 * Performs HTTP GET requests, either returning the reply body as a string (Execute) or saving it
 * to a local file (Download). Both methods follow the same sequence: reset LastReturnCode, refuse
 * to send if the auth token is invalid, build the request through the overridable
 * CreateHttpWebRequest, send it and time the round trip. Failures are not thrown to the caller.
 * Web errors go to HandleWebException, and anything else is logged and turned into an
 * internal-error return code. Callers must therefore check LastReturnCode and LastException
 * afterwards.
 */
using System;
using System.Net;
using ImDMS;
using weldaVo.Utilities;
using System.Diagnostics;
using System.Reflection;

namespace weldaVo.Work.RestServices
{
    public class WHttpGetRequest : WHttpRequest
    {
        #region public methods

        /// <summary>
        /// HTTP GET request
        /// </summary>
        /// <param name="requestUriString">URL</param>
        /// <param name="responseAsJson">Response from the server</param>
        public virtual void Execute(string requestUriString, ref string responseAsJson)
        {
            Log.TraceEnter();
           
            Log.Debug(string.Format("get request: {0}{1}", requestUriString,
                        string.IsNullOrEmpty(OpId) ? "" : ", op-id: "+OpId));
 
            // Cleared first so that a code left by an earlier call on the same instance cannot be
            // mistaken for this call's result.
            LastReturnCode = 0;

            // With a missing or expired token the call returns before any network traffic;
            // responseAsJson is left unchanged and no timing is logged.
            if (IsTokenInvalid())
            {
                LastReturnCode = (int)iRestServiceApiReturnCodes.INVALID_AUTH_TOKEN;
                Log.TraceExit("auth-token does not exist or has expired");
                return;
            }

            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                // This is a virtual call: subclasses such as the Beamer requests add headers here,
                // so the request that is built depends on the runtime type.
                HttpWebRequest request = CreateHttpWebRequest(requestUriString);
                if (request == null)
                {
                    // A null request is turned into an exception so it takes the same
                    // internal-error path as other failures.
                    throw new Exception("CreateHttpWebRequest failed");
                }

                GetHttpWebResponse(request, ref responseAsJson);
            }
            catch (WebException webEx)
            {
                // The label names the declaring type and method for the log, and responseAsJson is
                // passed by ref, so the handler may replace the reply text.
                HandleWebException(webEx,
                          string.Format("{0}::{1}",
                              MethodBase.GetCurrentMethod().DeclaringType,
                              MethodBase.GetCurrentMethod().Name),
                              ref responseAsJson);
            }
            catch ( Exception ex )
            {
                // Any other failure, including the null-request case, is logged and reported as
                // INTERNAL_ERROR, and the reply text becomes the exception message.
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

            Log.TraceExit();
        }

        /// <summary>
        /// Follows the same flow as Execute, but HttpDownload writes the body to localFilePath and
        /// no reply string is returned; on failure only LastReturnCode and LastException report
        /// what happened.
        /// </summary>
        public virtual void Download(string requestUriString, string localFilePath)
        {
            Log.TraceEnter();

            Log.Debug(string.Format("download request: {0}{1}", requestUriString,
                        string.IsNullOrEmpty(OpId) ? "" : ", op-id: " + OpId));

            LastReturnCode = 0;

            if (IsTokenInvalid())
            {
                LastReturnCode = (int)iRestServiceApiReturnCodes.INVALID_AUTH_TOKEN;
                Log.TraceExit("auth-token does not exist or has expired");
                return;
            }

            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                HttpWebRequest request = CreateHttpWebRequest(requestUriString);
                if (request == null)
                {
                    throw new Exception("CreateHttpWebRequest failed");
                }

                HttpDownload(request, localFilePath);
            }
            catch (WebException webEx)
            {
                // This overload takes no reply string, because Download has none to fill in.
                HandleWebException(webEx,
                          string.Format("{0}::{1}",
                              MethodBase.GetCurrentMethod().DeclaringType,
                              MethodBase.GetCurrentMethod().Name));
            }
            catch (Exception ex)
            {
                Log.PublishException(ExceptionType.Error,
                        ex,
                        string.Format("{0}::{1}",
                            MethodBase.GetCurrentMethod().DeclaringType,
                            MethodBase.GetCurrentMethod().Name));

				LastReturnCode = (int)iRestServiceApiReturnCodes.INTERNAL_ERROR;
				LastException = ex;
            }

            sw.Stop();
            Log.Debug(string.Format("request execution time: {0} ms", sw.ElapsedMilliseconds));

            Log.TraceExit();
        }

        #endregion public methods

        #region protected methods

        /// <summary>
        /// Sets GET after the base factory, so subclasses that call this version and then add
        /// headers still send GET.
        /// </summary>
        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = base.CreateHttpWebRequest(requestUriString);
            request.Method = HTTP_METHOD_GET;
            return request;
        }

        #endregion protected methods
    }
}
