using System.Net;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  /// <summary>
  ///   Get request call for performing SSO
  /// </summary>
  public class WHttpWebExtensionAuthorizeRequest : WHttpGetRequest
  {
    public string m_strRedirect = string.Empty;
    protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      var request = (HttpWebRequest)WebRequest.Create(requestUriString);


      //attach authorization token if it has been specified for this short-lived object proxy
      if (AuthTokenRequired)
      {
        AddCookie(request, new Cookie("imUserDesktopIdentity", AuthToken));
      }

      //the natural content type for true RESTful call
      request.ContentType = "application/json; charset-utf8";
      request.Proxy = WebRequest.GetSystemWebProxy();

      // to grab the redirect request. before, it resolved the uri and returned null due to missing some parameters in the uri.
      request.AllowAutoRedirect = false;

      return request;
    }

    protected override void GetHttpWebResponse(HttpWebRequest request, ref string responseAsJson)
    {
      //Allocate response object
      using (WebResponse response = request.GetResponse() as HttpWebResponse)
      {
        if (response == null)
        {
          Log.TraceExit(string.Format("request.GetResponse() is null, request : {0}",
            request.RequestUri.ToString()));
          return;
        }

        m_strRedirect = response.Headers["Location"].ToString();

        //Set http code
        LastReturnCode = (int)((HttpWebResponse)response).StatusCode;
      }
    }
  } //Class
} //Namespace
