using System.Collections.Generic;
using Newtonsoft.Json;

namespace CaldaTra.Server
{
    public class UpdateAnnotationMessage
    {
        /// <summary>
        /// Index of the page, in which the annotation was updated
        /// </summary>
        [JsonProperty("pageIndex")]
        public int PageIndex { get; set; }

        /// <summary>
        /// The updated annotation
        /// </summary>
        [JsonProperty("annotation")]
        public BaseAnnotation Annotation { get; set; }
    }

    public class AddMarkupMessage
    {
        /// <summary>
        /// Index of the page, in which the markup annotation was added
        /// </summary>
        [JsonProperty("pageIndex")]
        public int PageIndex { get; set; }

        /// <summary>
        /// The markup annotation
        /// </summary>
        [JsonProperty("markup")]
        public BaseAnnotation Markup { get; set; }

        /// <summary>
        /// Pop-up annotation associated with the markup annotation
        /// </summary>
        [JsonProperty("popup")]
        public BaseAnnotation Popup { get; set; }

        /// <summary>
        /// Who initiated the change.
        /// </summary>
        [JsonProperty("appearanceSource")]
        public AppearanceSource AppearanceSource { get; set; }
    }

    public class MessageBoxResultMessage
    {
        /// <summary>
        /// The button pressed by the user to close the message box
        /// </summary>
        [JsonProperty("result")]
        public string Result { get; set; }
    }

    public class DocumentInfoMessage
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("totalPages")]
        public int TotalPages { get; set; }

        [JsonProperty("totalFields")]
        public int TotalFields { get; set; }

        /// <summary>
        /// Serialised as "stateId". The same key is used on DifferenceMessage and FetchMessage.
        /// </summary>
        [JsonProperty("stateId")]
        public int StateId { get; set; }

        /// <summary>
        /// The lower-case property name does not matter for the wire format, because the key is
        /// fixed by the attribute.
        /// </summary>
        [JsonProperty("docType")]
        public string docType { get; set; }
    }


    public class MessageBoxMessage
    {
        [JsonProperty("response")]
        public string Response { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("buttons")]
        public IList<string> Buttons { get; set; }
    }

    public class AttachmentMessage
    {
        [JsonProperty("filename")]
        public string Filename { get; set; }
    }

    public class OpenAttachmentResultMessage
    {
        [JsonProperty("isOpen")]
        public bool IsOpen { get; set; }
    }

    public class SignatureListMessage
    {
        [JsonProperty("signatures")]
        public IList<SignatureDetails> Signatures { get; set; }
    }

    /// <summary>
    /// Inherits the document-difference payload from ChangeCollections.DocumentDifference and adds
    /// undo/redo availability, the state id and the page count on the same JSON object.
    /// </summary>
    public class DifferenceMessage : ChangeCollections.DocumentDifference
    {
        [JsonProperty("hasUndo")]
        public bool HasUndo { get; set; }

        [JsonProperty("hasRedo")]
        public bool HasRedo { get; set; }

        /// <summary>
        /// Serialised as "stateId" even though the property is spelled StateID.
        /// </summary>
        [JsonProperty("stateId")]
        public int StateID { get; set; }

        [JsonProperty("totalPages")]
        public int TotalPages { get; set; }
    }

    public class ContentMessage
    {
        [JsonProperty("pages")]
        public IList<ContentPage> Pages { get; set; }
    }

    /// <summary>
    /// Full web client calls PerformPostMessage with event names like "fetchEvent", "fetchFontEvent", "fetchLocaleEvent".
    /// The host must call back with either "resolve" or "error", along with stateId, event, and data.
    /// </summary>
    public class FetchMessage
    {
        /// <summary>
        /// The fetch event type from the guest: "fetchEvent", "fetchFontEvent", "fetchLocaleEvent"
        /// </summary>
        [JsonProperty("event")]
        public string Event { get; set; }

        /// <summary>
        /// The data payload from the guest (XML for fetchEvent, font name for fontEvent, locale name for localeEvent)
        /// </summary>
        [JsonProperty("data")]
        public string Data { get; set; }

        /// <summary>
        /// The current document ID echoed back by the host in the resolve/error response
        /// </summary>
        [JsonProperty("stateId", NullValueHandling = NullValueHandling.Ignore)]
        public int? StateId { get; set; }

        /// <summary>
        /// Error message, if the fetch failed
        /// </summary>
        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public string Error { get; set; }
    }

    public class NavigationMessage
    {
        [JsonProperty("navigationParameters")]
        public NavigationParameters NavigationParameters { get; set; }
    }

}
