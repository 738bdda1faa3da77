using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// JSON text of the REST contracts (Newtonsoft honours their DataContract/DataMember names) and the
    /// string forms of the dates, numbers and flags that travel as strings.
    /// </summary>
    public static class WRestJsonConvert
    {
        private const string DATE_FORMAT = "yyyy-MM-ddTHH:mm:ssZ";

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ContractResolver = new ExtensionDataResolver() };

        public static T FromJsonString<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        public static string ToJsonString(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        public static string ToJsonString<T>(this T value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        /// <summary>
        /// Keeps the members an IExtensibleDataObject contract does not declare in its ExtensionData, as the data
        /// contract serializer does, so that they are written again when the object is.
        /// </summary>
        private sealed class ExtensionDataResolver : DefaultContractResolver
        {
            private static readonly ConditionalWeakTable<ExtensionDataObject, JObject> Members = new ConditionalWeakTable<ExtensionDataObject, JObject>();

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (typeof(IExtensibleDataObject).IsAssignableFrom(objectType) && contract.ExtensionDataSetter == null)
                {
                    contract.ExtensionDataValueType = typeof(JToken);
                    contract.ExtensionDataSetter = (o, key, value) =>
                    {
                        var extensible = (IExtensibleDataObject)o;
                        if (extensible.ExtensionData == null)
                            extensible.ExtensionData = (ExtensionDataObject)FormatterServices.GetUninitializedObject(typeof(ExtensionDataObject));
                        Members.GetOrCreateValue(extensible.ExtensionData)[key] = (JToken)value;
                    };
                    contract.ExtensionDataGetter = o => ((IExtensibleDataObject)o).ExtensionData is ExtensionDataObject data && Members.TryGetValue(data, out var members)
                        ? members.Properties().Select(p => new KeyValuePair<object, object>(p.Name, p.Value))
                        : null;
                }
                return contract;
            }
        }

        /// <summary>
        /// Turns every empty object {} in the tree into "", so that the values read as strings.
        /// </summary>
        public static JToken ReplaceEmptyObjectsWithEmptyStrings(JToken token)
        {
            if (token is JObject obj)
            {
                if (!obj.HasValues)
                    return new JValue(string.Empty);
                foreach (var property in obj.Properties().ToList())
                    property.Value = ReplaceEmptyObjectsWithEmptyStrings(property.Value);
            }
            else if (token is JArray array)
            {
                for (int i = 0; i < array.Count; i++)
                    array[i] = ReplaceEmptyObjectsWithEmptyStrings(array[i]);
            }
            return token;
        }

        /// <summary>
        /// UTC text of the date; null for no date (null or DateTime.MinValue).
        /// </summary>
        public static string SerializeDateTime(DateTime? value)
        {
            if (value == null || value.Value == DateTime.MinValue)
                return null;
            return value.Value.ToUniversalTime().ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Local time of a date text (a text without zone is taken as UTC); DateTime.MinValue when
        /// the text is empty or no date.
        /// </summary>
        public static DateTime DeserializeDateTime(string value)
        {
            DateTime result;
            if (string.IsNullOrWhiteSpace(value) ||
                !DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out result))
                return DateTime.MinValue;
            return result;
        }

        public static string SerializeInt(int? value)
        {
            return value?.ToString(CultureInfo.InvariantCulture);
        }

        public static int? DeserializeInt(string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : (int?)null;
        }

        /// <summary>
        /// 1 for "true", 0 for "false" (any case), null for anything else.
        /// </summary>
        public static int? DeserializeBool(string value)
        {
            bool result;
            return bool.TryParse(value?.Trim(), out result) ? (result ? 1 : 0) : (int?)null;
        }

        public static T DeserializeEnum<T>(string value, T defaultValue) where T : struct
        {
            T result;
            return !string.IsNullOrEmpty(value) && Enum.TryParse(value, true, out result) ? result : defaultValue;
        }
    }
}
