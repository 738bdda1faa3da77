/*
 * Holds a navigation request in JSON: the navigation type goes as its enum name, not a number,
 * beside destination text, a radio button value and a page number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra;

/// <summary>
/// Where a navigation request leads.
/// </summary>
public class NavigationParameters
{
    [JsonProperty("navigationType")]
    [JsonConverter(typeof(StringEnumConverter))]
    public NavigationType NavigationType { get; set; }
    [JsonProperty("destination")] public string Destination { get; set; }
    [JsonProperty("radioButtonValue")] public string RadioButtonValue { get; set; }
    [JsonProperty("pageNumber")] public int PageNumber { get; set; }
}
