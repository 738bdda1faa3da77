// Message records of the hub and the document service (the generated model that 020 holds only
// in part), in its style.
namespace CaldaTra.Messages {
    using System = global::System;

    /// <summary>
    /// Open request: a data string, a file path and two flags. Like every record here that does not
    /// derive from MessageBase, it has no SignalRFunction, so XfaDocumentService.SendMessage, which
    /// requires MessageBase, cannot send it.
    /// </summary>
    public record SendOpenMessage
    {
        [global::Newtonsoft.Json.JsonProperty("data")]
        public string Data { get; set; }

        [global::Newtonsoft.Json.JsonProperty("filePath")]
        public string FilePath { get; set; }

        /// <summary>
        /// A flag missing from the incoming JSON keeps its default of false; the same holds for
        /// every bool in these records.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("submissionResults")]
        public bool SubmissionResults { get; set; }

        [global::Newtonsoft.Json.JsonProperty("inlineFiles")]
        public bool InlineFiles { get; set; }

    }

    /// <summary>
    /// Save options as two flags, flatten and forPrint, both false when absent.
    /// </summary>
    public record SaveAsMessage
    {
        [global::Newtonsoft.Json.JsonProperty("flatten")]
        public bool Flatten { get; set; }

        [global::Newtonsoft.Json.JsonProperty("forPrint")]
        public bool ForPrint { get; set; }

    }

    /// <summary>
    /// Signing request: certificate choice, PFX data and password, the reason, location and contact
    /// texts, and two nested objects for the look of the signature.
    /// </summary>
    public record SignMessage
    {
        [global::Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Written and read as the CertType member's name through StringEnumConverter, not as its
        /// number.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("certType")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public CertType CertType { get; set; }

        [global::Newtonsoft.Json.JsonProperty("serialNumber")]
        public string SerialNumber { get; set; }

        [global::Newtonsoft.Json.JsonProperty("pfx")]
        public string Pfx { get; set; }

        [global::Newtonsoft.Json.JsonProperty("password")]
        public string Password { get; set; }

        [global::Newtonsoft.Json.JsonProperty("reason")]
        public string Reason { get; set; }

        [global::Newtonsoft.Json.JsonProperty("location")]
        public string Location { get; set; }

        [global::Newtonsoft.Json.JsonProperty("contact")]
        public string Contact { get; set; }

        /// <summary>
        /// Nests a SignatureAppearanceSpec object, whose layout is itself sent as an enum name.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("appearance")]
        public global::CaldaTra.SignatureAppearanceSpec Appearance { get; set; }

        /// <summary>
        /// Nests the five booleans of SignatureTextDetails.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("textDetails")]
        public global::CaldaTra.SignatureTextDetails TextDetails { get; set; }

    }

    /// <summary>
    /// Page range request: a first page and a count of pages, both plain ints that stay 0 when
    /// absent.
    /// </summary>
    public record GetPagesMessage
    {
        [global::Newtonsoft.Json.JsonProperty("firstPage")]
        public int FirstPage { get; set; }

        [global::Newtonsoft.Json.JsonProperty("numPages")]
        public int NumPages { get; set; }

    }

    /// <summary>
    /// Search request: the query text and three matching options, each false unless set.
    /// </summary>
    public record SearchMessage
    {
        [global::Newtonsoft.Json.JsonProperty("query")]
        public string Query { get; set; }

        [global::Newtonsoft.Json.JsonProperty("wholeWords")]
        public bool WholeWords { get; set; }

        [global::Newtonsoft.Json.JsonProperty("caseSensitive")]
        public bool CaseSensitive { get; set; }

        [global::Newtonsoft.Json.JsonProperty("includeComments")]
        public bool IncludeComments { get; set; }

    }

    /// <summary>
    /// Names one annotation by page index and uid.
    /// </summary>
    public record DeleteAnnotationMessage
    {
        [global::Newtonsoft.Json.JsonProperty("pageIndex")]
        public int PageIndex { get; set; }

        [global::Newtonsoft.Json.JsonProperty("uid")]
        public string Uid { get; set; }

    }

    /// <summary>
    /// Same page index and uid as DeleteAnnotationMessage, plus a FileLaunchType sent by name and a
    /// serialize flag.
    /// </summary>
    public record OpenFileAttachmentAnnotationMessage
    {
        [global::Newtonsoft.Json.JsonProperty("pageIndex")]
        public int PageIndex { get; set; }

        [global::Newtonsoft.Json.JsonProperty("uid")]
        public string Uid { get; set; }

        [global::Newtonsoft.Json.JsonProperty("launchType")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.FileLaunchType LaunchType { get; set; }

        [global::Newtonsoft.Json.JsonProperty("serialize")]
        public bool Serialize { get; set; }

    }

    /// <summary>
    /// Flattening request: a flag for all annotations, or a page index and uid naming one.
    /// </summary>
    public record FlattenAnnotationMessage
    {
        [global::Newtonsoft.Json.JsonProperty("flattenAll")]
        public bool FlattenAll { get; set; }

        /// <summary>
        /// Nullable, unlike the int page indexes of the other annotation requests, so the JSON may
        /// give null or leave it out.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("pageIndex")]
        public int? PageIndex { get; set; }

        [global::Newtonsoft.Json.JsonProperty("uid")]
        public string Uid { get; set; }

    }

    /// <summary>
    /// Picker result with both path strings and PickedFile entries, each a file name plus data
    /// string; either collection stays null when its property is absent.
    /// </summary>
    public record FilePickerResultMessage
    {
        [global::Newtonsoft.Json.JsonProperty("paths")]
        public System.Collections.Generic.ICollection<string> Paths { get; set; }

        [global::Newtonsoft.Json.JsonProperty("files")]
        public System.Collections.Generic.ICollection<global::CaldaTra.PickedFile> Files { get; set; }

    }

    /// <summary>
    /// Nests an AppearanceSource object; no converter attribute is set on it here.
    /// </summary>
    public record RenderMarkupAppearanceMessage
    {
        [global::Newtonsoft.Json.JsonProperty("appearanceSource")]
        public global::CaldaTra.AppearanceSource AppearanceSource { get; set; }

    }

    /// <summary>
    /// Asks for one embedded font by id; EmbeddedFontMessage carries the same fontId field.
    /// </summary>
    public record GetEmbeddedFontMessage
    {
        [global::Newtonsoft.Json.JsonProperty("fontId")]
        public string FontId { get; set; }

    }

    /// <summary>
    /// Attachment upload: a file name, its data as a string, and a replace flag.
    /// </summary>
    public record AddAttachmentMessage
    {
        [global::Newtonsoft.Json.JsonProperty("fileName")]
        public string FileName { get; set; }

        [global::Newtonsoft.Json.JsonProperty("fileData")]
        public string FileData { get; set; }

        [global::Newtonsoft.Json.JsonProperty("replace")]
        public bool Replace { get; set; }

    }

    /// <summary>
    /// Names the attachment to delete.
    /// </summary>
    public record DeleteAttachmentMessage
    {
        [global::Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

    }

    /// <summary>
    /// Opens an attachment by name, with a FileLaunchType sent by name and a serialize flag, the
    /// same shape as the annotation file request.
    /// </summary>
    public record OpenAttachmentMessage
    {
        [global::Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("launchType")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.FileLaunchType LaunchType { get; set; }

        [global::Newtonsoft.Json.JsonProperty("serialize")]
        public bool Serialize { get; set; }

    }

    /// <summary>
    /// Extracts an image by name in a given format, with a serialize flag.
    /// </summary>
    public record ExtractImageMessage
    {
        [global::Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Bound explicitly to CaldaTra.ImageFormat and written as that enum's member name.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("format")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.ImageFormat Format { get; set; }

        [global::Newtonsoft.Json.JsonProperty("serialize")]
        public bool Serialize { get; set; }

    }

    /// <summary>
    /// The records from here on derive from MessageBase of themselves and declare a static
    /// SignalRFunction, the client method name that XfaDocumentService.SendMessage hands to the
    /// sink; this one goes out as "ActionCompleted".
    /// </summary>
    public record ActionCompletedMessage : MessageBase<ActionCompletedMessage>
    {
        public static string SignalRFunction { get => "ActionCompleted"; }

        /// <summary>
        /// The action goes out as its enum member's name.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("action")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public Action Action { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so it can be null as well as true or false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("succeeded")]
        public bool? Succeeded { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveAttachmentError" with an AttachmentErrorReason by name and the file name
    /// it concerns.
    /// </summary>
    public record AttachmentErrorMessage : MessageBase<AttachmentErrorMessage>
    {
        public static string SignalRFunction { get => "ReceiveAttachmentError"; }

        [global::Newtonsoft.Json.JsonProperty("reason")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.AttachmentErrorReason Reason { get; set; }

        [global::Newtonsoft.Json.JsonProperty("fileName")]
        public string FileName { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveAttachments": a list of AttachmentInfo entries and a canModify flag.
    /// </summary>
    public record AttachmentsMessage : MessageBase<AttachmentsMessage>
    {
        public static string SignalRFunction { get => "ReceiveAttachments"; }

        [global::Newtonsoft.Json.JsonProperty("attachments")]
        public System.Collections.Generic.IList<global::CaldaTra.AttachmentInfo> Attachments { get; set; }

        [global::Newtonsoft.Json.JsonProperty("canModify")]
        public bool CanModify { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveEmbeddedFontIds": a document id, a list of EmbeddedFontSummary entries
    /// and a list of FontAlias pairs.
    /// </summary>
    public record EmbeddedFontIdsMessage : MessageBase<EmbeddedFontIdsMessage>
    {
        public static string SignalRFunction { get => "ReceiveEmbeddedFontIds"; }

        [global::Newtonsoft.Json.JsonProperty("documentId")]
        public string DocumentId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("fonts")]
        public System.Collections.Generic.List<EmbeddedFontSummary> Fonts { get; set; }

        [global::Newtonsoft.Json.JsonProperty("aliases")]
        public System.Collections.Generic.List<FontAlias> Aliases { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveEmbeddedFont": a font id, its data as base64 text and an error string.
    /// </summary>
    public record EmbeddedFontMessage : MessageBase<EmbeddedFontMessage>
    {
        public static string SignalRFunction { get => "ReceiveEmbeddedFont"; }

        [global::Newtonsoft.Json.JsonProperty("fontId")]
        public string FontId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("base64Woff")]
        public string Base64Woff { get; set; }

        [global::Newtonsoft.Json.JsonProperty("error")]
        public string Error { get; set; }

    }

    /// <summary>
    /// Goes out as "EnterCompleted" with just a name.
    /// </summary>
    public record EnterCompletedMessage : MessageBase<EnterCompletedMessage>
    {
        public static string SignalRFunction { get => "EnterCompleted"; }

        [global::Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveExecDialog" carrying a DialogDescription, the root of a tree of
    /// DialogElement records defined below.
    /// </summary>
    public record ExecDialogMessage : MessageBase<ExecDialogMessage>
    {
        public static string SignalRFunction { get => "ReceiveExecDialog"; }

        [global::Newtonsoft.Json.JsonProperty("description")]
        public global::CaldaTra.Messages.DocumentModel.DialogDescription Description { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveExecuteMenuItem" with one MenuItem written by name.
    /// </summary>
    public record ExecuteMenuItemMessage : MessageBase<ExecuteMenuItemMessage>
    {
        public static string SignalRFunction { get => "ReceiveExecuteMenuItem"; }

        [global::Newtonsoft.Json.JsonProperty("menuItem")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public MenuItem MenuItem { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveLaunchFile": base64 data, a file name, a FileLaunchType by name and two
    /// flags.
    /// </summary>
    public record LaunchFileMessage : MessageBase<LaunchFileMessage>
    {
        public static string SignalRFunction { get => "ReceiveLaunchFile"; }

        [global::Newtonsoft.Json.JsonProperty("allowAuthorization")]
        public bool AllowAuthorization { get; set; }

        [global::Newtonsoft.Json.JsonProperty("base64Data")]
        public string Base64Data { get; set; }

        [global::Newtonsoft.Json.JsonProperty("filename")]
        public string Filename { get; set; }

        [global::Newtonsoft.Json.JsonProperty("launchType")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.FileLaunchType LaunchType { get; set; }

        [global::Newtonsoft.Json.JsonProperty("warnIfNotPdf")]
        public bool WarnIfNotPdf { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveOpenFilePicker": a FilePickerType by name, a filter string and two
    /// flags.
    /// </summary>
    public record OpenFilePickerMessage : MessageBase<OpenFilePickerMessage>
    {
        public static string SignalRFunction { get => "ReceiveOpenFilePicker"; }

        [global::Newtonsoft.Json.JsonProperty("allowAllFilesFilter")]
        public bool AllowAllFilesFilter { get; set; }

        [global::Newtonsoft.Json.JsonProperty("allowMultipleFiles")]
        public bool AllowMultipleFiles { get; set; }

        [global::Newtonsoft.Json.JsonProperty("filePickerType")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public FilePickerType FilePickerType { get; set; }

        [global::Newtonsoft.Json.JsonProperty("filter")]
        public string Filter { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceivePrint": a data string, a start and an end page, and six option flags.
    /// </summary>
    public record PrintDocumentMessage : MessageBase<PrintDocumentMessage>
    {
        public static string SignalRFunction { get => "ReceivePrint"; }

        [global::Newtonsoft.Json.JsonProperty("data")]
        public string Data { get; set; }

        [global::Newtonsoft.Json.JsonProperty("displayCancelDialog")]
        public bool DisplayCancelDialog { get; set; }

        [global::Newtonsoft.Json.JsonProperty("displayPrintDialog")]
        public bool DisplayPrintDialog { get; set; }

        [global::Newtonsoft.Json.JsonProperty("endPage")]
        public int EndPage { get; set; }

        [global::Newtonsoft.Json.JsonProperty("printAnnotations")]
        public bool PrintAnnotations { get; set; }

        [global::Newtonsoft.Json.JsonProperty("printAsImage")]
        public bool PrintAsImage { get; set; }

        [global::Newtonsoft.Json.JsonProperty("printInReverseOrder")]
        public bool PrintInReverseOrder { get; set; }

        [global::Newtonsoft.Json.JsonProperty("shrinkPage")]
        public bool ShrinkPage { get; set; }

        [global::Newtonsoft.Json.JsonProperty("startPage")]
        public int StartPage { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveRuntimeHighlight" with a color string and an enabled flag.
    /// </summary>
    public record RuntimeHighlightMessage : MessageBase<RuntimeHighlightMessage>
    {
        public static string SignalRFunction { get => "ReceiveRuntimeHighlight"; }

        [global::Newtonsoft.Json.JsonProperty("color")]
        public string Color { get; set; }

        [global::Newtonsoft.Json.JsonProperty("enabled")]
        public bool Enabled { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveSearchStatus": a Status by name, pages completed and total pages as
    /// ints, and a list of Hits.
    /// </summary>
    public record SearchStatusMessage : MessageBase<SearchStatusMessage>
    {
        public static string SignalRFunction { get => "ReceiveSearchStatus"; }

        [global::Newtonsoft.Json.JsonProperty("status")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public Status Status { get; set; }

        [global::Newtonsoft.Json.JsonProperty("pagesCompleted")]
        public int PagesCompleted { get; set; }

        [global::Newtonsoft.Json.JsonProperty("totalPages")]
        public int TotalPages { get; set; }

        [global::Newtonsoft.Json.JsonProperty("hits")]
        public System.Collections.Generic.List<Hits> Hits { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveShowAttachments" with an AttachmentsPanelAction by name and a flag for
    /// the add dialog.
    /// </summary>
    public record ShowAttachmentsMessage : MessageBase<ShowAttachmentsMessage>
    {
        public static string SignalRFunction { get => "ReceiveShowAttachments"; }

        [global::Newtonsoft.Json.JsonProperty("action")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.AttachmentsPanelAction Action { get; set; }

        [global::Newtonsoft.Json.JsonProperty("openAddDialog")]
        public bool OpenAddDialog { get; set; }

    }

    /// <summary>
    /// Goes out as "ReceiveSubmission": data in a SubmissionFormat, a target string with its
    /// SubmissionTargetType, and an optional HTTP method.
    /// </summary>
    public record SubmissionMessage : MessageBase<SubmissionMessage>
    {
        public static string SignalRFunction { get => "ReceiveSubmission"; }

        [global::Newtonsoft.Json.JsonProperty("data")]
        public string Data { get; set; }

        [global::Newtonsoft.Json.JsonProperty("format")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.SubmissionFormat Format { get; set; }

        /// <summary>
        /// Nullable, so a submission can leave the method unset while format and target type always
        /// hold a value.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("httpMethod")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.SubmissionHttpMethod? HttpMethod { get; set; }

        [global::Newtonsoft.Json.JsonProperty("target")]
        public string Target { get; set; }

        [global::Newtonsoft.Json.JsonProperty("targetType")]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public global::CaldaTra.SubmissionTargetType TargetType { get; set; }

    }

    /// <summary>
    /// One search hit: page index and label, the text around the match split into before, match and
    /// after, and a Target of rectangles.
    /// </summary>
    public record Hits
    {
        [global::Newtonsoft.Json.JsonProperty("pageIndex")]
        public int PageIndex { get; set; }

        [global::Newtonsoft.Json.JsonProperty("pageLabel")]
        public string PageLabel { get; set; }

        [global::Newtonsoft.Json.JsonProperty("previewBefore")]
        public string PreviewBefore { get; set; }

        [global::Newtonsoft.Json.JsonProperty("previewMatch")]
        public string PreviewMatch { get; set; }

        [global::Newtonsoft.Json.JsonProperty("previewAfter")]
        public string PreviewAfter { get; set; }

        [global::Newtonsoft.Json.JsonProperty("target")]
        public Target Target { get; set; }

    }

    /// <summary>
    /// Holds the hit's rectangles as a list.
    /// </summary>
    public record Target
    {
        [global::Newtonsoft.Json.JsonProperty("rects")]
        public System.Collections.Generic.List<Rects> Rects { get; set; }

    }

    /// <summary>
    /// A rectangle as x, y, width and height, all doubles.
    /// </summary>
    public record Rects
    {
        [global::Newtonsoft.Json.JsonProperty("x")]
        public double X { get; set; }

        [global::Newtonsoft.Json.JsonProperty("y")]
        public double Y { get; set; }

        [global::Newtonsoft.Json.JsonProperty("width")]
        public double Width { get; set; }

        [global::Newtonsoft.Json.JsonProperty("height")]
        public double Height { get; set; }

    }
}

namespace CaldaTra.Messages.DocumentModel {
    /// <summary>
    /// A node of a dialog tree: its elements list holds child nodes of the same type.
    /// </summary>
    public record DialogElement
    {
        [global::Newtonsoft.Json.JsonProperty("name")] public string Name { get; set; }
        [global::Newtonsoft.Json.JsonProperty("itemId")] public string ItemId { get; set; }
        /// <summary>
        /// Type, and below it font, alignment and alignChildren, are enums written by member name.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("type")] [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))] public global::CaldaTra.DialogElementType Type { get; set; }
        [global::Newtonsoft.Json.JsonProperty("nextTab")] public string NextTab { get; set; }
        [global::Newtonsoft.Json.JsonProperty("width")] public int Width { get; set; }
        [global::Newtonsoft.Json.JsonProperty("height")] public int Height { get; set; }
        [global::Newtonsoft.Json.JsonProperty("charWidth")] public int CharWidth { get; set; }
        [global::Newtonsoft.Json.JsonProperty("charHeight")] public int CharHeight { get; set; }
        [global::Newtonsoft.Json.JsonProperty("font")] [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))] public global::CaldaTra.DialogFont Font { get; set; }
        [global::Newtonsoft.Json.JsonProperty("bold")] public bool Bold { get; set; }
        [global::Newtonsoft.Json.JsonProperty("italic")] public bool Italic { get; set; }
        [global::Newtonsoft.Json.JsonProperty("alignment")] [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))] public global::CaldaTra.DialogAlignment Alignment { get; set; }
        [global::Newtonsoft.Json.JsonProperty("alignChildren")] [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))] public global::CaldaTra.DialogAlignment AlignChildren { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new element has children to add to rather than null;
        /// records compare this list by reference, so equal contents in separate lists do not make
        /// two elements equal.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("elements")] public System.Collections.Generic.ICollection<DialogElement> Elements { get; set; } = new System.Collections.Generic.List<DialogElement>();
    }

    /// <summary>
    /// Dialog root: name, first tab, width and height, character width and height, child alignment,
    /// and the top-level elements.
    /// </summary>
    public record DialogDescription
    {
        [global::Newtonsoft.Json.JsonProperty("name")] public string Name { get; set; }
        [global::Newtonsoft.Json.JsonProperty("firstTab")] public string FirstTab { get; set; }
        [global::Newtonsoft.Json.JsonProperty("width")] public int Width { get; set; }
        [global::Newtonsoft.Json.JsonProperty("height")] public int Height { get; set; }
        [global::Newtonsoft.Json.JsonProperty("charWidth")] public int CharWidth { get; set; }
        [global::Newtonsoft.Json.JsonProperty("charHeight")] public int CharHeight { get; set; }
        [global::Newtonsoft.Json.JsonProperty("alignChildren")] [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))] public global::CaldaTra.DialogAlignment AlignChildren { get; set; }
        /// <summary>
        /// Starts empty, like DialogElement.Elements, and is likewise compared by reference.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("elements")] public System.Collections.Generic.ICollection<DialogElement> Elements { get; set; } = new System.Collections.Generic.List<DialogElement>();
    }
}

namespace CaldaTra.Messages {
    /// <summary>
    /// One embedded font: id, base name and bold and italic flags.
    /// </summary>
    public record EmbeddedFontSummary
    {
        [global::Newtonsoft.Json.JsonProperty("id")] public string Id { get; set; }
        [global::Newtonsoft.Json.JsonProperty("baseName")] public string BaseName { get; set; }
        [global::Newtonsoft.Json.JsonProperty("bold")] public bool Bold { get; set; }
        [global::Newtonsoft.Json.JsonProperty("italic")] public bool Italic { get; set; }
    }

    /// <summary>
    /// Pairs a source font name with a target name.
    /// </summary>
    public record FontAlias
    {
        [global::Newtonsoft.Json.JsonProperty("source")] public string Source { get; set; }
        [global::Newtonsoft.Json.JsonProperty("target")] public string Target { get; set; }
    }
}
