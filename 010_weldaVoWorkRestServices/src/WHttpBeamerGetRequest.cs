/*
 * Base for GET calls to the Beamer REST API. It holds a fixed endpoint, adds the API key header to
 * each request and parses the JSON reply into TResponse. Subclasses pass their endpoint to the
 * constructor and call Execute with a query. Execute returns the raw JSON either way; the parsed
 * object is set only when the status code counts as success and parsing succeeds.
 */
using System;
using System.Net;
using ImDMS;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    public abstract class WHttpBeamerGetRequest<TResponse> : WHttpGetRequest where TResponse : class
    {
        private const string HEADER_BEAMER_API_KEY = "Beamer-Api-Key";

        private readonly string restEndPoint;

        public string BeamerApiKey { get; set; }

        protected WHttpBeamerGetRequest(string restEndPoint)
        {
            // No auth token is needed. Domain is taken from the endpoint's host, and a malformed
            // endpoint makes the Uri constructor throw here.
            AuthTokenRequired = false;
            Domain = new Uri(restEndPoint).Host;
            this.restEndPoint = restEndPoint;
        }

        protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {
            HttpWebRequest request = base.CreateHttpWebRequest(requestUriString);
            request.Headers.Add(HEADER_BEAMER_API_KEY, BeamerApiKey);
            return request;
        }

        public string Execute(WHttpRequestQuery query, out TResponse parsedResponse)
        {
            string responseAsJson = string.Empty;
            // The query's string form is appended directly with no separator added, so it must
            // start with whatever the endpoint expects.
            string requestUriString = string.Format("{0}{1}", restEndPoint, query);

            base.Execute(requestUriString, ref responseAsJson);

            parsedResponse = default(TResponse);
            if (!IsReturnCodeOK(LastReturnCode))
            {
                return responseAsJson;
            }

            try
            {
                parsedResponse = WRestJsonConvert.FromJsonString<TResponse>(responseAsJson);
            }
            catch (Exception ex)
            {
                Log.PublishException(ExceptionType.Error, ex, ex.Message);
                LastReturnCode = (int)iRestServiceApiReturnCodes.INTERNAL_ERROR;
                LastException = ex;
            }

            return responseAsJson;
        }

        /// <summary>
        /// Only 200, 201 and 202 count as success; for example, 204 is treated as a failure and the
        /// reply is not parsed.
        /// </summary>
        protected static bool IsReturnCodeOK(int retCode)
        {
            return retCode >= 200 && retCode <= 202;
        }
    }
}
