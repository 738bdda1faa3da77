using Newtonsoft.Json;

namespace CaldaTra;

/// <summary>
/// Request message to get an embedded file from a PDF
/// </summary>
public class AttachmentMessage
{
    /// <summary>
    /// Name of the embedded file
    /// </summary>
    [JsonProperty("filename")]
    public string Filename { get; set; } = string.Empty;
}

/// <summary>
/// Request message to open an embedded file with system viewer
/// </summary>
public class OpenAttachmentMessage
{
    /// <summary>
    /// Name of the embedded file
    /// </summary>
    [JsonProperty("filename")]
    public string Filename { get; set; } = string.Empty;

    /// <summary>
    /// Whether to allow launch authorization prompts
    /// </summary>
    [JsonProperty("allowAuthorization")]
    public bool AllowAuthorization { get; set; }

    /// <summary>
    /// Launch type
    /// </summary>
    [JsonProperty("launchType")]
    public int LaunchType { get; set; }
}

/// <summary>
/// Response message indicating whether file was opened
/// </summary>
public class OpenAttachmentResultMessage
{
    /// <summary>
    /// True if file was opened successfully
    /// </summary>
    [JsonProperty("isOpen")]
    public bool IsOpen { get; set; }
}
