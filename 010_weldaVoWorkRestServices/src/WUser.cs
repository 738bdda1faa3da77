/*
 * Builds a user record from JSON text returned by the REST service, reading fields from a
 * top-level data object or, if there is none, from the root object. Null, empty or unparseable
 * text leaves every property at its default, and a warning is logged for text that fails to parse.
 * The parameterless constructor leaves all properties at their defaults for assignment, and
 * share_jwt is never read from JSON.
 */
using System.Diagnostics.CodeAnalysis;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WUser : IWUser
    {
        public WUser() { }

        public WUser(string json)
        {
            Log.TraceEnter();
            // Null or empty text returns before the exit trace, leaving all defaults in place.
            if (string.IsNullOrEmpty(json))
                return;

            JObject jsonobj = null;
            // Only the parse is inside the try. The bool and int conversions further down run
            // outside it.
            try
            {
                jsonobj = JObject.Parse(json);
            }
            catch
            {
                Log.Warn($"Not valid json file: {json}");
            }

            if (jsonobj == null)
                return;

            var data = jsonobj.SelectToken("data");
            // Accepts both a reply wrapped as {"data":{...}} and a bare user object.
            if (data == null)
                data = jsonobj;

            // A missing key gives null through ?.; a present value is taken as its ToString text.
            distinguished_name = data.SelectToken("distinguished_name")?.ToString();
            email = data.SelectToken("email")?.ToString();
            full_name = data.SelectToken("full_name")?.ToString();
            id = data.SelectToken("id")?.ToString();

            // The booleans are converted only when their key exists. Otherwise they keep false.
            if (data.SelectToken("is_external") != null)
                is_external = (bool)System.Convert.ChangeType(data.SelectToken("is_external"), typeof(bool));
            if (data.SelectToken("allow_logon") != null)
                allow_logon = (bool)System.Convert.ChangeType(data.SelectToken("allow_logon"), typeof(bool));
            location = data.SelectToken("location")?.ToString();
            phone = data.SelectToken("phone")?.ToString();
            preferred_database = data.SelectToken("preferred_database")?.ToString();
            sync_id = data.SelectToken("sync_id")?.ToString();
            user_domain = data.SelectToken("user_domain")?.ToString();
            user_id = data.SelectToken("user_id")?.ToString();

            // Falls back to the key userid when user_id is missing or empty. For example,
            // {"userid":"U7"} gives user_id "U7".
            if (string.IsNullOrEmpty(user_id))
                user_id = data.SelectToken("userid")?.ToString();

            // user_nos stays 0 when the key is absent.
            if (data.SelectToken("user_nos") != null)
                user_nos = (int)System.Convert.ChangeType(data.SelectToken("user_nos"), typeof(int));

            ssid = data.SelectToken("ssid")?.ToString();

            Log.TraceExit();
        }

        public string distinguished_name { get; set; }
        public string email { get; set; }
        public string full_name { get; set; }
        public string id { get; set; }
        public bool allow_logon { get; set; }
        public bool is_external { get; set; }
        public string location { get; set; }
        public string phone { get; set; }
        public string preferred_database { get; set; }
        public string sync_id { get; set; }
        public string user_domain { get; set; }
        public string user_id { get; set; }
        public int user_nos { get; set; }
        public string share_jwt { get; set; }
        public string ssid { get; set; }
    }
}
