/*
 * Reads the server's web application version from a fixed path; Get returns the whole GetData,
 * with the version string at Item.Version.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET the version of the server's web application: web/version.
    /// </summary>
    public class WRestWebVersion : WRestApiBase
    {
        private const string OPERATION = "web/version";

        public GetData Get()
        {
            Log.TraceEnter();
            var data = Get<GetData>(OPERATION, Query);
            // Only the version is traced; a null result or missing data traces a null value.
            Log.TraceExit(data?.Item?.Version);
            return data;
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WebVersion Item { get; protected set; }
        }

        [DataContract]
        public class WebVersion
        {
            [DataMember(Name = "version")]
            public string Version { get; protected set; }
        }
    }
}
