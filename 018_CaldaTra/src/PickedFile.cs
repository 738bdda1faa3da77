using Newtonsoft.Json;

namespace CaldaTra;

/// <summary>
/// A file that the client picked and sent as data.
/// </summary>
public class PickedFile
{
    [JsonProperty("fileName")]
    public string FileName { get; set; }
    [JsonProperty("fileData")]
    public string FileData { get; set; }
}
