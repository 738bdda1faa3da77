/*
 * Fetches an e-mail's profile with a GET on the library document endpoint and returns it inside
 * the response's data object.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET an e-mail's profile: libraries/{library}/documents/{id}.
    /// </summary>
    public class WRestEmail : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/documents/{1}";

        public WRestEmail(string library, string id)
        {
            Operation = string.Format(OPERATION, library, id);
        }

        private string Operation { get; set; }

        public GetData Get()
        {
            Log.TraceEnter();
            // Query stays empty unless a caller adds parameters before calling Get; the result is
            // null when the call fails.
            var data = Get<GetData>(Operation, Query);
            Log.TraceExit(data?.Profile?.Id);
            return data;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public EmailProfile Profile { get; protected set; }
        }
    }
}
