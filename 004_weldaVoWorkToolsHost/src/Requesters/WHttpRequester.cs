/*
 * Turns an operation into a URL and runs one authenticated GET for it. Token, expiry and domain
 * are copied from the session on every call, so a renewed token is picked up.
 */
using System;
using weldaVo.IWInterfaces;
using weldaVo.Work.RestServices;

namespace weldaVo.Work.Tools.Host.Requesters
{
    /// <summary>
    /// Sends the session's requests through the REST services' GET request, with the session's token.
    /// </summary>
    public class WHttpRequester : IWHttpRequester
    {
        private readonly IWHttpSession _session;

        public WHttpRequester(IWHttpSession session)
        {
            _session = session ?? throw new ArgumentNullException(nameof(session));
        }

        public int GetRequest(string operation, ref string jsonResponse)
        {
            // Relative operations are appended to RestBaseUri as they are, with no slash added. A
            // base ending in "/" plus "users" gives a URL ending in "/users".
            string url = Uri.IsWellFormedUriString(operation, UriKind.Absolute) ? operation : _session.RestBaseUri + operation;
            var request = new WHttpGetRequest {
                AuthToken = _session.AuthToken,
                AuthTokenExpiry = _session.AuthTokenExpiry,
                Domain = _session.Domain
            };
            request.Execute(url, ref jsonResponse);
            return request.LastReturnCode;
        }
    }
}
