using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra;

/// <summary>
/// How a signature looks: the layout, the name or logo drawn, and the text beside it.
/// </summary>
public class SignatureAppearanceSpec
{
    [JsonProperty("layout")]
    [JsonConverter(typeof(StringEnumConverter))]
    public SignatureLayout Layout { get; set; }
    [JsonProperty("name")] public string Name { get; set; }
    [JsonProperty("logoPath")] public string LogoPath { get; set; }
    [JsonProperty("text")] public string Text { get; set; }
    [JsonProperty("maxFontSize")] public double MaxFontSize { get; set; }
}
