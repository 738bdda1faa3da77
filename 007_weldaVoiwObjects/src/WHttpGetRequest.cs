using System;
using System.IO;
using System.Net;
using System.Reflection;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  /// <summary>
  ///   Class for HTTP GET requests
  /// </summary>
  public class WHttpGetRequest : WHttpRequest   
  {
    /// <summary>
    ///   Get response from the server
    /// </summary>
    /// <param name="requestUriString">Fully qualified request URI from HTTP protocol name till the end of all additional HTTP parameters</param>
    /// <param name="responseAsJson">Response as a json string (not to be deserialized)</param>
    public virtual void Execute(string requestUriString, ref string responseAsJson)
    {
      Log.TraceEnter();

      Log.Debug(string.Format("get request: {0}", requestUriString));

      LastReturnCode = 0;

      //Check if the token exists and not an expired one; fail request if not
      if (IsTokenInvalid())
      {        
        LastReturnCode = (int) HttpStatusCode.Unauthorized;
        Log.TraceExit("auth-token does not exist or has expired");
        return;
      }

      var stopWatch = new System.Diagnostics.Stopwatch();
      stopWatch.Start();

      try
      {
        //Allocate request object
        var request = CreateHttpWebRequest(requestUriString);
        if(request == null) throw new Exception("CreateHttpWebRequest failed");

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

      Log.TraceExit();
      return;
    }

    /// <summary>
    ///   Download a file
    /// </summary>
    /// <param name="requestUriString">Fully qualified request URI from HTTP protocol name till the end of all additional HTTP parameters</param>
    /// <param name="localFilePath">Path to local file path to where the server file must be downloaded; localFilePath should not exist (caller should have allocated the file name and deleted any existing garbage at the slot if existed). directory to contain the file pointed to by the localFilePath should exist</param>
    public virtual void Download(string requestUriString, string localFilePath)
    {
      Log.TraceEnter();

      Log.Debug(string.Format("download request: {0}", requestUriString));

      LastReturnCode = 0;

      //Check if the token exists and not an expired one; fail request if not
      if (IsTokenInvalid())
      {        
        LastReturnCode = (int) HttpStatusCode.Unauthorized;
        Log.TraceExit("auth-token does not exist or has expired");
        return;
      }

      var stopWatch = new System.Diagnostics.Stopwatch();
      stopWatch.Start();

      try
      {
        //Allocate request object
        var request = CreateHttpWebRequest(requestUriString);
        if(request == null) throw new Exception("CreateHttpWebRequest failed");

        //Perform download
        HttpDownload(request, localFilePath);
      }
      catch (WebException ex)
      {
        HandleWebException(ex, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name));
      }
      catch (Exception ex)
      {
        Log.PublishException(ExceptionType.DATA_PROCESSING, ex, string.Format("{0}::{1}", MethodBase.GetCurrentMethod().DeclaringType, MethodBase.GetCurrentMethod().Name));
        LastReturnCode = 1;
      }

      stopWatch.Stop();

      Log.Debug(string.Format("request execution time: {0} ms", stopWatch.ElapsedMilliseconds));
      Log.TraceExit();
    }

    /// <summary>
    ///   Creates an HttpWebRequest object for the given http paramters for all derived types of Http request (except HTTP
    ///   POST form, which sues a custom Content Type)
    /// </summary>
    /// <param name="requestUriString"></param>
    /// <returns></returns>
    protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      var request = base.CreateHttpWebRequest(requestUriString);
      request.Method = "GET";
      request.Proxy = WebRequest.GetSystemWebProxy();
      return request;
    }
  } //Class
} //Namespace
