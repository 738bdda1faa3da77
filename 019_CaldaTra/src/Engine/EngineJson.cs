/*
 * Builds one Newtonsoft.Json configuration with camel-case property names and AnnotationConverter.
 * It exposes that configuration as settings, a serializer and string helpers, so callers apply the
 * same rules.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace CaldaTra.Engine;

public static class EngineJson
{
    /// <summary>
    /// Gives each call a fresh instance, while Settings is the single shared one.
    /// </summary>
    public static JsonSerializerSettings CreateSettings() => new()
    {
        ContractResolver = new CamelCasePropertyNamesContractResolver(),
        Converters = { new AnnotationConverter() },
    };
    public static JsonSerializerSettings Settings { get; } = CreateSettings();
    public static JsonSerializer Serializer { get; } = JsonSerializer.Create(Settings);
    public static string Serialize(object value) => JsonConvert.SerializeObject(value, Settings);
    public static T? Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json, Settings);
}
