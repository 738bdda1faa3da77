/*
 * Sends HTTP PATCH through the shared write-request path; only the method is changed after the
 * base setup.
 */
using System.Net;

namespace weldaVo.Work.RestServices
{
    public class WHttpPatchRequest : WHttpWriteRequest
    {
        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = base.CreateHttpWebRequest(requestUriString);
            request.Method = HTTP_METHOD_PATCH;
            return request; 

        }
    }
}
