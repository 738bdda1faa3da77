/*
 * Builds POST requests for form-encoded bodies. The inherited write Execute calls this factory,
 * then writes the body through RequestWrite. The factory replaces the base JSON content type with
 * application/x-www-form-urlencoded and sets an Accept header.
 */
using System.Net;

namespace weldaVo.iwObjects
{
  /// <summary>
  ///   Http Post Request of content ype "x-www-form-urlencoded"
  /// </summary>
  public class WHttpFormPostRequest : WHttpWriteRequest   
  {
    protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      var request = base.CreateHttpWebRequest(requestUriString);

      request.Method = "POST";
      request.Proxy = WebRequest.GetSystemWebProxy();
      request.ContentType = "application/x-www-form-urlencoded";
      request.Accept = "Accept=text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
      return request;
    }
  }
}
