using System;
using System.Net;
using System.Reflection;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  /// <summary>
  ///   Base class for create, write, edit requests (ex: POST, PUT, DELETE,PATCH, etc) to server
  /// </summary>
  public abstract class WHttpWriteRequest : WHttpRequest
  {
    /// <summary>
    ///   Sends a request to the server with the desired body and updates the json response.
    ///   Note: server response json does not have to exist, this can be set to null
    /// </summary>
    /// <param name="requestUriString">Fully qualified request URI from HTTP protocol name till the end of all additional HTTP parameters</param>
    /// <param name="inputJsonString">Request Body as a json string (not to be serialized as json)</param>
    /// <param name="responseAsJson">Response as a json string (not to be serialized as json)</param>
    /// <returns></returns>
    public virtual void Execute(string requestUriString, string inputJsonString, ref string responseAsJson)
    {
      Log.TraceEnter();

      Log.Debug(string.Format("request: {0}", requestUriString));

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
        if (request == null) throw new Exception("CreateHttpWebRequest failed");

        //Write encoded ld data to request stream
        RequestWrite(request, inputJsonString);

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
    }
  } //Class
} //Namespace
