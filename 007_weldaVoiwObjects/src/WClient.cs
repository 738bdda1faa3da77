/*
 * Builds a client entry from one JSON object sent by the server, copies its fields into
 * properties, and marks the entry as a client; the base constructor receives only the server name.
 */
using System;
using Newtonsoft.Json.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// A client (custom1 value) as the server lists it: { id, database, description, enabled, hipaa, wstype, activity_date }.
    /// </summary>
    public class WClient : WObject, IWClient
    {
        public WClient(string json, string serverName) : base(null, null, serverName)
        {
            // With an empty or null json string, every property keeps its default value, WSType
            // included; JObject.Parse throws on text that is not a JSON object.
            var token = string.IsNullOrEmpty(json) ? null : JObject.Parse(json);
            if (token == null)
            {
                return;
            }

            Database = (string)token["database"];
            ID = (string)token["id"];
            Description = (string)token["description"];
            // A missing or null flag reads as false.
            Enabled = (bool?)token["enabled"] ?? false;
            IsHipaa = (bool?)token["hipaa"] ?? false;
            WSType = WSTypes.Client;
            // An absent or unparsable date leaves ActivityDate null; the text is parsed using the
            // current culture.
            if (DateTime.TryParse((string)token["activity_date"], out DateTime activity))
            {
                ActivityDate = activity;
            }
        }

        public DateTime? ActivityDate { get; set; }

        public string Description { get; set; }

        public WSTypes WSType { get; set; }

        public bool Enabled { get; set; }

        public bool IsHipaa { get; set; }
    }
}
