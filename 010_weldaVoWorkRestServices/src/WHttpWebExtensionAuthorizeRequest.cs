/*
 * Sends an authorize request carrying the identity token cookie, with redirects turned off, and
 * keeps only the status code and the Location header of the reply. No body is read and the stored
 * token is not updated.
 */
using System.Net;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    public class WHttpWebExtensionAuthorizeRequest : WHttpGetRequest
    {
        public string RedirectUrl { get; private set; }

        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUriString);
            request.Proxy = imWebRequest.GetSystemWebProxy();

            // Uses the imUserDesktopIdentity cookie name instead of X-Auth-Token, and skips the
            // custom Headers and the DNS setup of the base method.
            if (AuthTokenRequired)
                AddCookie(request, new Cookie("imUserDesktopIdentity", AuthToken));
            request.ContentType = "application/json; charset=utf8";

            ApplyCommonRequestSettings(request);
            // With redirects off, a redirect status comes back as the response itself, so its
            // Location header can be read.
            request.AllowAutoRedirect = false;
            return request;
        }

        protected override void GetHttpWebResponse(HttpWebRequest request, ref string responseAsJson, bool async = false)
        {
            using (HttpWebResponse response = this.GetWebResponse(request, async))
            {
                if (response == null)
                {
                    this.LastReturnCode = 1;
                    Log.Error("request.GetResponse() is null");
                    return;
                }
                // Null when the response has no Location header.
                this.RedirectUrl = response.Headers["Location"]?.ToString();
                this.LastReturnCode = (int)response.StatusCode;
            }
        }
    }
}
