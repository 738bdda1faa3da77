/*
 * Uploads a local file together with a JSON profile as a multipart POST body, and returns the
 * server's reply in responseAsJson. Failures do not escape: they are turned into LastReturnCode,
 * LastException and an error text in responseAsJson.
 */
using System;
using System.Reflection;
using System.Net;
using System.Diagnostics;
using ImDMS;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Specialized class for uploading a file together with a JSON profile.
    /// </summary>
    public class WHttpUploadRequest : WHttpWriteRequest
    {
        #region Public Methods
        public virtual void Upload(string httpRequestUri, string localFilePath, string inputJsonString, ref string responseAsJson)
        {
            Log.TraceEnter();
            Log.Debug("Upload request op-id: " + this.OpId);
            Log.Debug("Address: " + httpRequestUri);
            Log.Debug("Message: " + localFilePath);
            Log.Debug("Request: " + WHttpRequest.GetFormattedJsonString(inputJsonString));

            // Reset so that a code left over from an earlier call is not mistaken for this call's
            // result.
            this.LastReturnCode = 0;

            // Without a valid token no request is sent; the caller only sees 401 and an unchanged
            // responseAsJson.
            if (IsTokenInvalid())
            {
                //HTTP UNAUTHORIZED indicates web exception handling codes
                this.LastReturnCode = (int)HttpStatusCode.Unauthorized;
                Log.TraceExit("auth-token does not exist or has expired");
                return;
            }

            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                HttpWebRequest httpRequest = this.CreateHttpWebRequest(httpRequestUri);
                if (httpRequest == null)
                {
                    // A null request falls through to the general catch below and is reported as
                    // an internal error.
                    throw new Exception("CreateHttpWebRequest failed");
                }
                //set type to multipart using a unique boundary
                httpRequest.ContentType = "multipart/form-data; boundary=----------e782bfb09c444ec0af47af8ceac32fb1";

                this.HttpUpload(httpRequest, localFilePath, inputJsonString, ref responseAsJson);
            }
            catch (WebException webEx)
            {
                this.HandleWebException(webEx, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name), ref responseAsJson);
            }
            catch (AggregateException agEx) when (agEx.InnerException is WebException webEx)
            {
                this.HandleWebException(webEx, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name), ref responseAsJson);
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.Error, e, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name));
                responseAsJson = e.Message;
                // Non-web failures, such as a missing file or empty JSON, end up here.
                this.LastReturnCode = (int)iRestServiceApiReturnCodes.INTERNAL_ERROR;
                this.LastException = e;
            }
            sw.Stop();
            Log.Debug($"request execution time: {sw.ElapsedMilliseconds} ms");
            Log.TraceExit();
        }
        #endregion
    }
}
