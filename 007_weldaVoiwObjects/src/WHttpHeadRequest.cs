using System;
using System.IO;
using System.Net;
using System.Reflection;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  /// <summary>
  ///   Class for HTTP Head request
  /// </summary>
  public class WHttpHeadRequest : WHttpRequest
  {
    /// <summary>
    ///   Get response from the server
    /// </summary>
    /// <param name="requestUriString">Fully qualified request URI from HTTP protocol name till the end of all additional HTTP parameters</param>
    /// <param name="responseAsJson">Response as a json string (not to be deserialized)</param>
    public void Execute(string requestUriString, ref string responseAsJson)
    {
      Log.Debug(string.Format("request: {0}", requestUriString));

      LastReturnCode = 0;

      var stopWatch = new System.Diagnostics.Stopwatch();
      stopWatch.Start();

      try
      {
        //Allocate request object
        var request = CreateHttpWebRequest(requestUriString);
        if (request == null) throw new Exception("CreateHttpWebRequest failed");

        //Process response
        GetHttpWebResponse(request, ref responseAsJson);
      }
      catch (WebException ex)
      {
        HandleWebException(ex, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name), ref responseAsJson);
      }
      catch (Exception ex)
      {
        Log.PublishException(ExceptionType.DATA_PROCESSING, ex, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name));
        responseAsJson = ex.Message;
        LastReturnCode = 1;        
      }

      stopWatch.Stop();

      Log.Debug(string.Format("request execution time: {0} ms", stopWatch.ElapsedMilliseconds));
    }

    /// <summary>
    ///   Creates an HttpWebRequest object for the given http paramters for all derived types of Http request (except HTTP
    ///   POST form, which sues a custom Content Type)
    /// </summary>
    /// <param name="requestUriString"></param>
    /// <returns></returns>
    protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      //Certain servers implement the Content-type header in the response to a HEAD request. For example, it is easy to write a Web server (such as a CGI script) to generate a response that specifies the content type of the file being retrieved when the request that it receives is a HEAD request.

      var request = (HttpWebRequest)WebRequest.Create(requestUriString);

      request.Method = "HEAD";
      request.ContentType = "application/json; charset-utf8";
      request.Proxy = WebRequest.GetSystemWebProxy();

      return request;
    }
  } //Class
} //Namespace
