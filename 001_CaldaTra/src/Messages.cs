/*
 * Plain data classes that carry hub traffic between client and server as JSON. Each property has a
 * JsonProperty attribute that fixes its camelCase name in the JSON, so renaming a C# property
 * leaves the payload unchanged but editing the attribute string breaks the contract. The classes
 * hold no logic. Some nest other types such as BaseAnnotation, SignatureDetails, ContentPage or
 * NavigationParameters, which serialize inside them.
 */
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

namespace CaldaTra;

public class UpdateAnnotationMessage
{
    [JsonProperty("pageIndex")]
    public int PageIndex { get; set; }

    /// <summary>
    /// Nullable, and XfaHub.UpdateAnnotation passes it to the document service with no null check,
    /// so the service sees whatever the client sent.
    /// </summary>
    [JsonProperty("annotation")]
    public BaseAnnotation? Annotation { get; set; }
}

public class AddMarkupMessage
{
    [JsonProperty("pageIndex")]
    public int PageIndex { get; set; }

    [JsonProperty("markup")]
    public BaseAnnotation? Markup { get; set; }

    /// <summary>
    /// Nullable like Markup, and XfaHub.AddMarkup forwards both together unchecked.
    /// </summary>
    [JsonProperty("popup")]
    public BaseAnnotation? Popup { get; set; }
}

public class MessageBoxResultMessage
{
    [JsonProperty("result")]
    public string? Result { get; set; }
}

public class DocumentInfoMessage
{
    [JsonProperty("title")]
    public string? Title { get; set; }

    [JsonProperty("totalPages")]
    public int TotalPages { get; set; }

    [JsonProperty("totalFields")]
    public int TotalFields { get; set; }

    /// <summary>
    /// Same JSON name as DifferenceMessage.StateID despite the different C# casing, so both reach
    /// the client as "stateId".
    /// </summary>
    [JsonProperty("stateId")]
    public int StateId { get; set; }

    /// <summary>
    /// The lowercase C# name does not matter on the wire, because the attribute sets the JSON name.
    /// </summary>
    [JsonProperty("docType")]
    public string? docType { get; set; }
}

public class MessageBoxMessage
{
    /// <summary>
    /// This gets used by the client to trigger the correct dialog or flip state.
    /// </summary>
    [JsonProperty("response")]
    public string? Response { get; set; }

    /// <summary>
    /// One of: exception, validation, timeout, warning, or information
    /// </summary>
    [JsonProperty("type")]
    public string? Type { get; set; }

    /// <summary>
    /// Title of the Message Box Dialog
    /// </summary>
    [JsonProperty("title")]
    public string? Title { get; set; }

    /// <summary>
    /// The Message Box message to be displayed. Formatted in Markdown.
    /// </summary>
    [JsonProperty("description")]
    public string? Description { get; set; }

    /// <summary>
    /// List of buttons to be displayed in dialog
    /// </summary>
    [JsonProperty("buttons")]
    public IList<string>? Buttons { get; set; }
}

public class SignatureListMessage
{
    [JsonProperty("signatures")]
    public IList<SignatureDetails>? Signatures { get; set; }
}

/// <summary>
/// Members inherited from DocumentDifference serialize in the same JSON object as these undo, redo
/// and state fields.
/// </summary>
public class DifferenceMessage : ChangeCollections.DocumentDifference
{
    [JsonProperty("hasUndo")]
    public bool HasUndo { get; set; }

    [JsonProperty("hasRedo")]
    public bool HasRedo { get; set; }

    [JsonProperty("hasPendingUpdate")]
    public bool HasPendingUpdate { get; set; }

    [JsonProperty("stateId")]
    public int StateID { get; set; }

    [JsonProperty("totalPages")]
    public int TotalPages { get; set; }
}

public class ContentMessage
{
    [JsonProperty("pages")]
    public IList<ContentPage>? Pages { get; set; }
}

public class FetchMessage
{
    [JsonProperty("event")]
    public string? Event { get; set; }

    [JsonProperty("data")]
    public string? Data { get; set; }
}

public class NavigationMessage
{
    [JsonProperty("navigationParameters")]
    public NavigationParameters? NavigationParameters { get; set; }
}

public class EmailSubmissionMessage
{
    /// <summary>
    /// Newtonsoft writes enums as integers unless a string enum converter is configured, so the
    /// client must match whichever form the serializer produces.
    /// </summary>
    [JsonProperty("format")]
    public DocumentSubmission.DataFormat Format { get; set; }

    [JsonProperty("address")]
    public string? Address { get; set; }
    
    [JsonProperty("data")]
    public string? Data { get; set; }
}
