/*
 * Performs an unauthenticated GET and hands back the body as text. Execute skips the token check
 * and builds the request through its own factory, which attaches no cookie. It reads the reply
 * with the base GetHttpWebResponse, retries once after a secure-channel failure, and restores the
 * static ServicePointManager protocol setting in finally.
 */
using System;
using System.Net;
using System.Reflection;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  public class WHttpWebRequest : WHttpRequest
  {
    public virtual void Execute(string requestUriString, ref string responseAsJson)
    {
      Log.TraceEnter();

      Log.Debug(string.Format("get request: {0}", requestUriString));

      // Reset so that a failure leaves no stale code. On success GetHttpWebResponse replaces it
      // with the HTTP status, for example 200.
      LastReturnCode = 0;

      var stopWatch = new System.Diagnostics.Stopwatch();
      stopWatch.Start();

      // Read after the base constructor has already added TLS 1.1 and 1.2. This captured value is
      // what both the retry and the finally block write back to the process-wide setting.
      var oldSecurityProtocol = ServicePointManager.SecurityProtocol;

      try
      {
        //Allocate request object
        var request = CreateHttpWebRequest(requestUriString);
        if (request == null) throw new Exception("CreateHttpWebRequest failed");

        try
        {
          //Process response
          GetHttpWebResponse(request, ref responseAsJson);
        }
        catch (WebException ex)
        {
          // fallback or failover mechanism
          if (ex.Status == WebExceptionStatus.SecureChannelFailure)
          {
            // attempt once more with only the protocols already enabled
            ServicePointManager.SecurityProtocol = oldSecurityProtocol;

            // A fresh request is needed because one that already called GetResponse cannot be sent
            // again. If this retry throws, the outer catch handles it.
            request = CreateHttpWebRequest(requestUriString);

            // retry request
            GetHttpWebResponse(request, ref responseAsJson);
          }
          else
          {
            HandleWebException(ex,
              string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType,
                MethodBase.GetCurrentMethod().Name), ref responseAsJson);
          }
        }
      }
      catch (WebException ex)
      {
        HandleWebException(ex,
          string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name),
          ref responseAsJson);
      }
      catch (Exception ex)
      {
        // Reached for non-web failures, such as a malformed URI. Code 1 marks a local failure.
        Log.PublishException(ExceptionType.DATA_PROCESSING, ex,
          string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name));
        responseAsJson = ex.Message;
        LastReturnCode = 1;
      }
      finally
      {
        // restore to default, if anything was set inside fallback/failover block
        ServicePointManager.SecurityProtocol = oldSecurityProtocol;
      }

      stopWatch.Stop();

      Log.Debug(string.Format("request execution time: {0} ms", stopWatch.ElapsedMilliseconds));

      Log.TraceExit();
    }

    /// <summary>
    ///   Create HttpWebRequest without an authentication token
    /// </summary>
    /// <param name="requestUriString"></param>
    /// <returns></returns>
    protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      var request = (HttpWebRequest)WebRequest.Create(requestUriString);

      request.Method = "GET";
      request.ContentType = "application/json; charset-utf8";
      request.Proxy = WebRequest.GetSystemWebProxy();

      return request;
    }
  } //Class
} //Namespace
