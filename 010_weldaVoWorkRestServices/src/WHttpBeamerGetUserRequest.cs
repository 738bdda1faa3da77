/*
 * Looks up a Beamer user ID by query; the reply is parsed as a JSON array of user records.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    public class WHttpBeamerGetUserRequest : WHttpBeamerGetRequest<List<WHttpBeamerGetUserRequest.GetData>>
    {
        private const string REST_END_POINT = @"https://api.getbeamer.com/v0/users";

        public WHttpBeamerGetUserRequest() : base(REST_END_POINT)
        {
        }

        public string GetUserId(WHttpRequestQuery query)
        {
            List<GetData> jsonObj;
            Execute(query, out jsonObj);

            // Only the first record is used; an empty array, a failed request or a missing userId
            // all give an empty string.
            return jsonObj?.FirstOrDefault()?.UserId ?? string.Empty;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "userId")]
            public string UserId { get; set; }
        }
    }
}
