/*
 * Defines the message shapes exchanged as JSON. Newtonsoft.Json attributes map each property to a
 * camelCase key. The classes hold no logic of their own. Some wrap shared types such as
 * BaseAnnotation, SignatureDetails and NavigationParameters.
 */
using Newtonsoft.Json;
using ChangeCollections;
using System.Collections.Generic;
using System.Text.Json;
using Serilog;
using System;

namespace CaldaTra.Server;

public class UpdateAnnotationMessage
{
  [JsonProperty("pageIndex")]
  public int PageIndex { get; set; }

  [JsonProperty("annotation")]
  public BaseAnnotation Annotation { get; set; } = null!;
}

public class AddMarkupMessage
{
  [JsonProperty("pageIndex")]
  public int PageIndex { get; set; }

  [JsonProperty("markup")]
  public BaseAnnotation Markup { get; set; } = null!;

  /// <summary>
  /// Unlike Markup, Popup is nullable, so a message can add a markup annotation without a popup.
  /// </summary>
  [JsonProperty("popup")]
  public BaseAnnotation? Popup { get; set; }
}


public class MessageBoxResultMessage
{
  [JsonProperty("result")]
  public string Result { get; set; } = null!;
}

public class DocumentInfoMessage
{
  [JsonProperty("title")]
  public string Title { get; set; } = null!;

  [JsonProperty("totalPages")]
  public int TotalPages { get; set; }

  [JsonProperty("totalFields")]
  public int TotalFields { get; set; }

  [JsonProperty("stateId")]
  public int StateId { get; set; }

  /// <summary>
  /// The property name is lower-case, unlike its siblings, but the JsonProperty attribute keeps the
  /// wire key "docType" either way.
  /// </summary>
  [JsonProperty("docType")]
  public string? docType { get; set; }
}

public class MessageBoxMessage
{
  [JsonProperty("response")]
  public string Response { get; set; } = null!;

  [JsonProperty("type")]
  public string Type { get; set; } = null!;

  [JsonProperty("title")]
  public string? Title { get; set; }

  [JsonProperty("description")]

  public string? Description { get; set; }

  /// <summary>
  /// A message may leave Buttons null as well as empty, so readers need to handle both cases.
  /// </summary>
  [JsonProperty("buttons")]
  public IList<string>? Buttons { get; set; }

}

public class AttachmentMessage
{
  [JsonProperty("filename")]
  public string Filename { get; set; } = null!;
}

public class OpenAttachmentMessage
{
  [JsonProperty("filename")]
  public string Filename { get; set; } = null!;

  [JsonProperty("allowAuthorization")]
  public bool AllowAuthorization { get; set; }

  [JsonProperty("launchType")]
  public int LaunchType { get; set; }
}

public class OpenAttachmentResultMessage
{
  [JsonProperty("isOpen")]
  public bool IsOpen { get; set; }
}

public class SignatureListMessage
{
  [JsonProperty("signatures")]
  public IList<SignatureDetails> Signatures { get; set; } = null!;
}

/// <summary>
/// The base DocumentDifference members are serialized together with these flags, giving one flat
/// JSON object.
/// </summary>
public class DifferenceMessage:DocumentDifference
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
  public IList<ContentPage> Pages { get; set; } = null!;
}

public class FetchMessage
{
  [JsonProperty("event")]
  public string Event { get; set; } = null!;
  /// <summary>
  /// The payload travels as a plain string, so any structured data must be encoded into it by the
  /// sender and parsed again by the receiver.
  /// </summary>
  [JsonProperty("data")]
  public string Data { get; set; } = null!;
}

public class NavigationMessage
{
  [JsonProperty("navigationParameters")]
  public NavigationParameters NavigationParameters { get; set; } = null!;
}


public class EmailSubmissionMessage
{
  /// <summary>
  /// By default Newtonsoft writes enum values such as this one as their numeric value, unless a
  /// string converter applies.
  /// </summary>
  [JsonProperty("format")]
  public DocumentSubmission.DataFormat Format { get; set; }

  [JsonProperty("address")]
  public string Address { get; set; } = null!;

  [JsonProperty("data")]
  public string Data { get; set; } = null!;
}
