/*
 * Fetches a URL string from the Beamer url endpoint for a given query.
 */
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    public class WHttpBeamerGetUrlRequest : WHttpBeamerGetRequest<WHttpBeamerGetUrlRequest.GetData>
    {
        private const string REST_END_POINT = @"https://api.getbeamer.com/v0/url";

        public WHttpBeamerGetUrlRequest() : base(REST_END_POINT)
        {
        }

        public string GetUrl(WHttpRequestQuery query)
        {
            GetData jsonObj;
            Execute(query, out jsonObj);

            // Returns an empty string, not null, when the request failed, parsing failed or the
            // reply had no url.
            return jsonObj?.Url ?? string.Empty;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "url")]
            public string Url { get; set; }
        }
    }
}
