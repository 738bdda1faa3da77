/*
 * Posts form-encoded data through the shared write path. The factory sets method POST, a
 * form-urlencoded content type and an Accept header after the base setup.
 */
using System.Net;

namespace weldaVo.Work.RestServices
{
    public class WHttpFormPostRequest : WHttpWriteRequest
    {
        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = base.CreateHttpWebRequest(requestUriString);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Accept = "Accept=text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";

            return request;
        }
    }
}
