/*
 * Sends an HTTP DELETE with no body. Execute passes an empty string to the inherited write
 * Execute, whose RequestWrite skips empty input, and the overridden factory sets the verb on top
 * of the base token cookie and content type.
 */
using System.Net;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  /// <summary>
  /// Http Delete Request
  /// </summary>
  public class WHttpDeleteRequest : WHttpWriteRequest
  {
    public void Execute(string requestUriString, ref string responseAsJson)
    {
      Log.TraceEnter();
      base.Execute(requestUriString, "", ref responseAsJson);
      Log.TraceExit();
    }

    protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      var request = base.CreateHttpWebRequest(requestUriString);

      request.Method = "DELETE";
      request.Proxy = WebRequest.GetSystemWebProxy();
      return request;
    }
  }
}
