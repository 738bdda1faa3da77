/*
 * Fetches one user's my-matters list and types each entry by its wstype. Get first deserializes
 * the response into GetData. It then parses ResponseAsJson and rebuilds Items from its "data"
 * array through ToItem, which picks MattersWorkspaceShortcut, MattersCategory or plain
 * MattersItem. The second pass decides the final Items.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET a user's "my matters": libraries/{library}/users/{user}/my-matters. The items are
    /// workspace shortcuts and categories (folders), told apart by wstype.
    /// </summary>
    public class WRestMyMatters : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/users/{1}/my-matters";

        public WRestMyMatters(string library, string user)
        {
            // Both values go into the path unescaped, in the order library, user.
            Operation = string.Format(OPERATION, library, user);
        }

        private string Operation { get; set; }

        public GetData Get()
        {
            Log.TraceEnter();
            var data = Get<GetData>(Operation, Query);
            // A null first result or an empty ResponseAsJson leaves data untouched. Otherwise the
            // text must parse as a JSON object, or JObject.Parse throws.
            if (data != null && !string.IsNullOrEmpty(ResponseAsJson))
            {
                // Each item is read again as the type its wstype names.
                var items = JObject.Parse(ResponseAsJson)["data"] as JArray;
                // OfType<JObject> drops entries that are not objects, such as nulls, so the array
                // can be shorter than the JSON one. When "data" is missing or is not an array,
                // Items becomes null even if the first pass filled it.
                data.Items = items?.OfType<JObject>().Select(ToItem).ToArray();
            }

            Log.TraceExit($"count: {data?.Items?.Length}");
            return data;
        }

        /// <summary>
        /// Serializes the entry back to text and deserializes it as the chosen type. Matching
        /// ignores case, so wstype "Folder" yields MattersCategory. A missing wstype or any other
        /// value, such as "document", falls through to MattersItem.
        /// </summary>
        private static MattersItem ToItem(JObject item)
        {
            string wstype = (string)item["wstype"];
            string json = item.ToString();
            if (string.Equals(wstype, "workspace_shortcut", StringComparison.OrdinalIgnoreCase))
            {
                return WRestJsonConvert.FromJsonString<MattersWorkspaceShortcut>(json);
            }

            if (string.Equals(wstype, "folder", StringComparison.OrdinalIgnoreCase))
            {
                return WRestJsonConvert.FromJsonString<MattersCategory>(json);
            }

            return WRestJsonConvert.FromJsonString<MattersItem>(json);
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public MattersItem[] Items { get; set; }
        }

        [DataContract]
        public class MattersItem
        {
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "database")]
            public string Database { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }

            [DataMember(Name = "wstype")]
            public string WSType { get; set; }
        }

        [DataContract]
        public class MattersWorkspaceShortcut : MattersItem
        {
            [DataMember(Name = "target")]
            public MattersTarget Target { get; set; }
        }

        [DataContract]
        public class MattersCategory : MattersItem
        {
            [DataMember(Name = "folder_type")]
            public string FolderType { get; set; }

            [DataMember(Name = "description")]
            public string Description { get; set; }

            [DataMember(Name = "owner")]
            public string Owner { get; set; }
        }

        [DataContract]
        public class MattersTarget
        {
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "database")]
            public string Database { get; set; }

            [DataMember(Name = "wstype")]
            public string WSType { get; set; }

            [DataMember(Name = "subtype")]
            public string SubType { get; set; }
        }
    }
}
