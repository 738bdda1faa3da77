/*
 * Five JSON booleans choosing what the signature text shows; any flag missing from the JSON stays
 * false.
 */
using Newtonsoft.Json;

namespace CaldaTra;

/// <summary>
/// Which details the signature text shows.
/// </summary>
public class SignatureTextDetails
{
    [JsonProperty("name")] public bool Name { get; set; }
    [JsonProperty("date")] public bool Date { get; set; }
    [JsonProperty("reason")] public bool Reason { get; set; }
    [JsonProperty("location")] public bool Location { get; set; }
    [JsonProperty("distinguishedName")] public bool DistinguishedName { get; set; }
}
