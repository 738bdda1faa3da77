using System;
using System.Diagnostics;
using ImDMS;
using System.IO;
using System.Net;
using System.Reflection;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Specialized class for issuing a HTTP GET request.
    /// </summary>
    public class WHttpWebRequest : WHttpRequest
    {
        #region Public Methods

        /// <summary>
        /// This method executes the GET request and gets the response in JSON format.
        /// </summary>
        /// <param name="requestUriString">The URI string for creating an HTTP web  request object.</param>
        /// <param name="responseAsJson">The request execution result retrieved from the  HTTP web response.</param>
        public virtual void Execute(string requestUriString, ref string responseAsJson)
        {
            Log.TraceEnter();
            Log.Debug($"get request: {requestUriString}{((string.IsNullOrEmpty(OpId))? "": ", op-id: " + OpId)}");
            this.LastReturnCode = 0;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            SecurityProtocolType SavedDefaultSecurityProtocol = ServicePointManager.SecurityProtocol;
            try
            {
                HttpWebRequest request = this.CreateHttpWebRequest(requestUriString);
                if (request == null)
                {
                    throw new Exception("CreateHttpWebRequest failed");
                }
                try
                {
                    this.GetHttpWebResponse(request, ref responseAsJson);
                }
                catch (WebException webException)
                {
                    if (webException.Status == WebExceptionStatus.SecureChannelFailure)
                    {
                        // The problem of SCHANNEL cache lifetime, the fallback 
                        // solution as admin adjustment is unreliable, as it depends 
                        // on the actual change be applied by another functionality.

                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        request = this.CreateHttpWebRequest(requestUriString);
                        this.GetHttpWebResponse(request, ref responseAsJson);
                    }
                    else
                    {
                        this.HandleWebException(webException, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name), ref responseAsJson);
                    }
                }
            }
            catch (WebException webEx)
            {
                this.HandleWebException(webEx, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name), ref responseAsJson);
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.Error, e, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name));
                responseAsJson = e.Message;
                this.LastReturnCode = (int)iRestServiceApiReturnCodes.INTERNAL_ERROR;
                this.LastException = e;
            }
            finally
            {
                // Restore the SChannel cache
                ServicePointManager.SecurityProtocol = SavedDefaultSecurityProtocol;
            }
            sw.Stop();
            Log.Debug($"request execution time: {sw.ElapsedMilliseconds} ms");
            Log.TraceExit();
        }
        #endregion
        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUriString);
            request.Proxy = imWebRequest.GetSystemWebProxy();
            request.Method = "GET";
            request.ContentType = "application/json; charset=utf8";

            ApplyCommonRequestSettings(request);
            return request;
        }
    }
}
