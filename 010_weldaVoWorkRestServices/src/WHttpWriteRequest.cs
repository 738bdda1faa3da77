/*
 * Sends a JSON body to a REST endpoint and writes the reply into a string the caller supplies,
 * recording the outcome in LastReturnCode. Execute first checks the auth token, then builds the
 * request, writes the body and reads the response, all timed by a stopwatch. A WebException goes
 * to HandleWebException; any other exception becomes INTERNAL_ERROR.
 */
using weldaVo.Utilities;
using System;
using ImDMS;

namespace weldaVo.Work.RestServices
{
    public abstract class WHttpWriteRequest : WHttpRequest
    {
        /// <summary>
        /// responseAsJson is passed by ref so the response or error text lands in the caller's
        /// variable; on an invalid token it is left untouched.
        /// </summary>
        public virtual void Execute(string requestUriString, string inputJsonString, ref string responseAsJson)
        {
            Log.TraceEnter();
            Log.Debug(string.Format("request: {0}{1}", requestUriString, string.IsNullOrEmpty(OpId) ? "" : ", op-id: " + OpId));
            Log.Debug(string.Format("input: {0}", GetFormattedJsonString(inputJsonString)));
            // Reset at the start of each call so that a code from an earlier request is not
            // reported for this one.
            LastReturnCode = 0;
            if (IsTokenInvalid())
            {
                LastReturnCode = (int)iRestServiceApiReturnCodes.INVALID_AUTH_TOKEN;
                Log.TraceExit("auth-token does not exist or has expired");
                // Returns before the stopwatch starts, so no execution time is logged in this
                // case.
                return;
            }
            System.Diagnostics.Stopwatch sWatch = new System.Diagnostics.Stopwatch();
            sWatch.Start();
            try
            {
                System.Net.HttpWebRequest request = CreateHttpWebRequest(requestUriString);
                if (request == null)
                {
                    // Thrown so that the general catch below turns a missing request into
                    // INTERNAL_ERROR.
                    throw new Exception("CreateHttpWebRequest failed");
                }

                RequestWrite(request, inputJsonString);

                // Send the RequestJsonString to the server and get the response string back
                GetHttpWebResponse(request, ref responseAsJson);
            }
            catch (System.Net.WebException webEx)
            {
                // WebException is caught before Exception so that HTTP failures get their own
                // handling; the declaring type and method name label the log entry.
                HandleWebException(webEx, string.Format("{0}::{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                    System.Reflection.MethodBase.GetCurrentMethod().Name), ref responseAsJson);
            }
            catch (Exception ex)
            {
                Log.PublishException(ExceptionType.ET_APPLICATION, ex,
                    string.Format("{0}::{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                    System.Reflection.MethodBase.GetCurrentMethod().Name));
                // The message is plain text, not JSON, so callers should check LastReturnCode
                // before parsing responseAsJson.
                responseAsJson = ex.Message;
                LastReturnCode = (int)iRestServiceApiReturnCodes.INTERNAL_ERROR;
                LastException = ex;
            }
            sWatch.Stop();
            Log.Debug(string.Format("request execution time: {0} ms", sWatch.ElapsedMilliseconds));
            Log.TraceExit();
        }
    }
}
