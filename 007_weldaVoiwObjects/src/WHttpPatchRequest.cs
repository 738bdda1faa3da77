using System.Net;

namespace weldaVo.iwObjects
{
  /// <summary>
  /// HTTP Patch Request
  /// </summary>
  public class WHttpPatchRequest : WHttpWriteRequest
  {
    protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      var request = base.CreateHttpWebRequest(requestUriString);

      //This Method is not defined in the .Net Framework so use the string
      request.Method = "PATCH";
      request.Proxy = WebRequest.GetSystemWebProxy();
      return request;
    }
  }
}
