/*
 * Defines the JSON message records passed over SignalR between the C# side and the browser, plus
 * the string-valued enums that these and other payloads carry. Newtonsoft.Json attributes fix each
 * wire key and say whether it must be present or non-null. DataAnnotations attributes add checks
 * that run only when a Validator is invoked on the object. Records that implement MessageBase<T>
 * give a static SignalRFunction, the client method they are delivered to; UpdateMessage does not
 * implement it. Enum members carry EnumMember strings that StringEnumConverter writes in place of
 * numbers, and several enums add alias names that reuse an existing member's value.
 */
namespace CaldaTra.Messages {
    using System =  global::System;
    
    /// <summary>
    /// Message sent to C# or Browser when the form is submitted
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public record SubmissionResultMessage : MessageBase<SubmissionResultMessage>
    {
        
        /// <summary>
        /// Static, so Newtonsoft.Json, which serializes instance members, never puts it in the
        /// payload. It satisfies MessageBase&lt;T&gt; by returning a fixed client method name.
        /// </summary>
        public static string SignalRFunction { get => "SendSubmissionResult"; }
        
        /// <summary>
        /// Required.Always makes deserialization throw a JsonSerializationException if "succeeded"
        /// is missing or null. A payload of {} is therefore rejected rather than read as false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("succeeded", Required = global::Newtonsoft.Json.Required.Always)]
        public bool Succeeded { get; set; }
    }
    
    /// <summary>
    /// Message sent to C# by Browser to notify of updates from edit controls
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public record UpdateMessage
    {
        
        /// <summary>
        /// Required.Always rejects a missing or null "name" while reading. The plain
        /// DataAnnotations Required also fails validation for "" or whitespace, unlike Value below,
        /// which allows empty strings; that second check runs only when the object is validated.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string Name { get; set; }
        
        /// <summary>
        /// An empty string passes both checks, so "" is a legal value here. Null or a missing key
        /// still throws when Newtonsoft.Json reads the message.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("value", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Value { get; set; }
        
        /// <summary>
        /// DisallowNull lets the key be absent, which leaves the default false, but an explicit
        /// null throws while reading. NullValueHandling.Ignore never drops this key on output
        /// because a bool is never null, so false is still written.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("isPending", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsPending { get; set; }
        
        /// <summary>
        /// The only member that may be both absent and null: either case reads as null. A null Uid
        /// is left out of the written JSON instead of appearing as "uid": null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("uid", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Uid { get; set; }
        
        /// <summary>
        /// Follows the same rule as IsPending: a missing key reads as false, an explicit null
        /// throws, and the value is always written.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("isRawValue", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsRawValue { get; set; }
        
        /// <summary>
        /// StringEnumConverter reads and writes this as the EnumMember string, so
        /// EventType.MouseEnter travels as "mouseEnter"; without it Newtonsoft.Json would write the
        /// number 2. The wire key is spelled "EventType" exactly as given. RequiredAttribute never
        /// fails on a non-nullable enum, so Required.Always is the check that takes effect.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("EventType", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public EventType EventType { get; set; }
    }

    /// <summary>
    /// Message sent to Xfa by C# to apply input to an element
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public record UserInputMessage : MessageBase<UserInputMessage>
    {
        
        /// <summary>
        /// Client method name for a UserInputMessage. As a static member it never appears in the
        /// serialized body.
        /// </summary>
        public static string SignalRFunction { get => "ReceiveChangeEventResponse"; }
        
        /// <summary>
        /// Unlike UpdateMessage.Name, an empty name passes validation because AllowEmptyStrings is
        /// true. Null or a missing key still throws on read.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Name { get; set; }
        
        /// <summary>
        /// A missing key leaves 0, and an explicit null throws. The Range upper bound is
        /// int.MaxValue, so validation rejects only negative positions: -1 fails and 0 passes. No
        /// attribute compares this with EndSelection, so a start after the end passes validation.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("startSelection", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::System.ComponentModel.DataAnnotations.Range(0, 2147483647)]
        public int StartSelection { get; set; }
        
        /// <summary>
        /// Same rules as StartSelection: it may be missing (reads 0) but may not be null, and it
        /// must be at least 0 when validated.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("endSelection", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::System.ComponentModel.DataAnnotations.Range(0, 2147483647)]
        public int EndSelection { get; set; }
        
        /// <summary>
        /// Must be present and non-null in JSON. Validation accepts an empty string, so a Change of
        /// "" can be represented.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("change", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Change { get; set; }
        
        /// <summary>
        /// Held separately from Change. Both are required keys on read, and both may be empty
        /// strings.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("value", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Value { get; set; }
        
        /// <summary>
        /// Optional on read, with absent meaning false, but never null. Being a bool, it is written
        /// even when false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("changeModified", Required = global::Newtonsoft.Json.Required.DisallowNull, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ChangeModified { get; set; }
    }
    
    /// <summary>
    /// Action To Run
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Action
    {
        /// <summary>
        /// Inside CaldaTra.Messages the bare name Action resolves to this enum rather than to the
        /// System.Action delegate, because System is only aliased here, not imported. Members take
        /// explicit values 0 to 5, and each wire string equals its member name.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Undo")]
        Undo = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Redo")]
        Redo = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Reset")]
        Reset = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Update")]
        Update = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Sign")]
        Sign = 4,

        [global::System.Runtime.Serialization.EnumMember(Value = "Edit")]
        Edit = 5,
    }
    
    /// <summary>
    /// Cert Type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum CertType
    {
        /// <summary>
        /// The wire strings are lower-case ("store", "pfx") and differ from the member names in
        /// case. When StringEnumConverter is used, the EnumMember values, not the names, are what
        /// appears in JSON.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "store")]
        Store = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "pfx")]
        Pfx = 1,
    }
    
    /// <summary>
    /// The type of event that triggered the script execution
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum EventType
    {
        /// <summary>
        /// Members 0 to 10 each carry a camelCase wire string. The upper-case names at the end add
        /// no new values.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "update")]
        Update = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "click")]
        Click = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "mouseEnter")]
        MouseEnter = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "mouseExit")]
        MouseExit = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "mouseUp")]
        MouseUp = 4,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "mouseDown")]
        MouseDown = 5,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "enter")]
        Enter = 6,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "exit")]
        Exit = 7,

        [global::System.Runtime.Serialization.EnumMember(Value = "change")]
        Change = 8,

        [global::System.Runtime.Serialization.EnumMember(Value = "fullEnter")]
        FullEnter = 9,

        [global::System.Runtime.Serialization.EnumMember(Value = "fullExit")]
        FullExit = 10,

        /// <summary>
        /// Alias of Click with the same value, 1, so EventType.CLICK == EventType.Click is true. A
        /// switch cannot list both as case labels, and Enum.ToString on 1 may return either name.
        /// </summary>
        CLICK = Click,

        /// <summary>
        /// Alias of MouseEnter; both are 2.
        /// </summary>
        MOUSE_ENTER = MouseEnter,

        /// <summary>
        /// MOUSE_LEAVE is an alias of MouseExit, value 3, and has no EnumMember string of its own.
        /// </summary>
        MOUSE_LEAVE = MouseExit,
    }
    
    /// <summary>
    /// Two values, SaveAs (0) and Open (1). Save below is a second name for SaveAs, so
    /// FilePickerType.Save == FilePickerType.SaveAs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum FilePickerType
    {
        [global::System.Runtime.Serialization.EnumMember(Value = "SaveAs")]
        SaveAs = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Open")]
        Open = 1,

        Save = SaveAs,
    }
    
    /// <summary>
    /// Menu Item
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum MenuItem
    {
        /// <summary>
        /// Uses the same "SaveAs" wire string as FilePickerType.SaveAs, but the two are separate
        /// types. Moving between them needs a cast through the number, which is 0 in both.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "SaveAs")]
        SaveAs = 0,

        [global::System.Runtime.Serialization.EnumMember(Value = "About")]
        About = 1,
    }
    
    /// <summary>
    /// Message about the current search status
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Status
    {
        /// <summary>
        /// Four states with camelCase wire strings. Searching is 0, so an uninitialized Status
        /// reads as Searching.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "searching")]
        Searching = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "completed")]
        Completed = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "cancelled")]
        Cancelled = 2,

        [global::System.Runtime.Serialization.EnumMember(Value = "inProgress")]
        InProgress = 3,
    }

}

namespace CaldaTra {
    using System =  global::System;
    
    /// <summary>
    /// Classes of errors
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum AttachmentErrorReason
    {
        /// <summary>
        /// Unknown is the last value, 9, not 0. default(AttachmentErrorReason) is BlockedFileType,
        /// so an unset field of this type reads as that reason rather than Unknown.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "blockedFileType")]
        BlockedFileType = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "invalidFileData")]
        InvalidFileData = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "notFound")]
        NotFound = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "failed")]
        Failed = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "documentSigned")]
        DocumentSigned = 4,

        [global::System.Runtime.Serialization.EnumMember(Value = "attachmentNotFound")]
        AttachmentNotFound = 5,

        [global::System.Runtime.Serialization.EnumMember(Value = "invalidData")]
        InvalidData = 6,

        [global::System.Runtime.Serialization.EnumMember(Value = "noDocument")]
        NoDocument = 7,

        [global::System.Runtime.Serialization.EnumMember(Value = "typeNotAccepted")]
        TypeNotAccepted = 8,

        [global::System.Runtime.Serialization.EnumMember(Value = "unknown")]
        Unknown = 9,
    }
    
    /// <summary>
    /// The source of the attachment
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum AttachmentSource
    {
        /// <summary>
        /// EmbeddedFile is 0 and therefore the default; the wire strings are camelCase.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "embeddedFile")]
        EmbeddedFile = 0,

        [global::System.Runtime.Serialization.EnumMember(Value = "document")]
        Document = 1,
    }
    
    /// <summary>
    /// Attachment Panel Action
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum AttachmentsPanelAction
    {
        /// <summary>
        /// Lower-case wire strings "show", "hide" and "toggle"; Show is 0 and therefore the
        /// default.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "show")]
        Show = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "hide")]
        Hide = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "toggle")]
        Toggle = 2,
    
    }
    
    /// <summary>
    /// The type of brush
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum BrushBaseBrushType
    {
        /// <summary>
        /// Wire strings match the member names exactly. SolidBrush is 0 and therefore the default.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "SolidBrush")]
        SolidBrush = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "AxialGradientBrush")]
        AxialGradientBrush = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "RadialGradientBrush")]
        RadialGradientBrush = 2,
    
    }
    
    /// <summary>
    /// The alignment of the UI
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum DialogAlignment
    {
        /// <summary>
        /// Sixteen members in two runs: 0 to 7 carry the Align prefix and 8 to 15 use plain names.
        /// Each member has its own number, so AlignLeft (0) and Left (8) are not equal, and neither
        /// are AlignRow (6) and Row (13).
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "AlignLeft")]
        AlignLeft = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "AlignCenter")]
        AlignCenter = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "AlignRight")]
        AlignRight = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "AlignTop")]
        AlignTop = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "AlignFill")]
        AlignFill = 4,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "AlignDistribute")]
        AlignDistribute = 5,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "AlignRow")]
        AlignRow = 6,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "AlignOffscreen")]
        AlignOffscreen = 7,

        [global::System.Runtime.Serialization.EnumMember(Value = "Left")]
        Left = 8,

        [global::System.Runtime.Serialization.EnumMember(Value = "Center")]
        Center = 9,

        [global::System.Runtime.Serialization.EnumMember(Value = "Right")]
        Right = 10,

        [global::System.Runtime.Serialization.EnumMember(Value = "CenterVert")]
        CenterVert = 11,

        [global::System.Runtime.Serialization.EnumMember(Value = "Distribute")]
        Distribute = 12,

        [global::System.Runtime.Serialization.EnumMember(Value = "Row")]
        Row = 13,

        [global::System.Runtime.Serialization.EnumMember(Value = "RowReverse")]
        RowReverse = 14,

        [global::System.Runtime.Serialization.EnumMember(Value = "VDistribute")]
        VDistribute = 15,
    }
    
    /// <summary>
    /// Element Type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum DialogElementType
    {
        /// <summary>
        /// Twenty-six members, numbered 0 to 25 with no gaps or aliases. Similar names are separate
        /// values: Radio (2) and RadioButton (22), Popup (8) and PopupMenu (21), StaticText (6) and
        /// Static (25), EditText (7) and Edit (18).
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Button")]
        Button = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "CheckBox")]
        CheckBox = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Radio")]
        Radio = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "ListBox")]
        ListBox = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "LinkText")]
        LinkText = 4,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "HierListBox")]
        HierListBox = 5,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "StaticText")]
        StaticText = 6,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "EditText")]
        EditText = 7,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Popup")]
        Popup = 8,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Ok")]
        Ok = 9,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "OkCancel")]
        OkCancel = 10,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "OkCancelOther")]
        OkCancelOther = 11,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "View")]
        View = 12,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Cluster")]
        Cluster = 13,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Gap")]
        Gap = 14,

        [global::System.Runtime.Serialization.EnumMember(Value = "Column")]
        Column = 15,

        [global::System.Runtime.Serialization.EnumMember(Value = "ComboBox")]
        ComboBox = 16,

        [global::System.Runtime.Serialization.EnumMember(Value = "Divider")]
        Divider = 17,

        [global::System.Runtime.Serialization.EnumMember(Value = "Edit")]
        Edit = 18,

        [global::System.Runtime.Serialization.EnumMember(Value = "Group")]
        Group = 19,

        [global::System.Runtime.Serialization.EnumMember(Value = "Image")]
        Image = 20,

        [global::System.Runtime.Serialization.EnumMember(Value = "PopupMenu")]
        PopupMenu = 21,

        [global::System.Runtime.Serialization.EnumMember(Value = "RadioButton")]
        RadioButton = 22,

        [global::System.Runtime.Serialization.EnumMember(Value = "Row")]
        Row = 23,

        [global::System.Runtime.Serialization.EnumMember(Value = "Spacer")]
        Spacer = 24,

        [global::System.Runtime.Serialization.EnumMember(Value = "Static")]
        Static = 25,
    }
    
    /// <summary>
    /// Font Type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum DialogFont
    {
        /// <summary>
        /// Default is 0, so it matches default(DialogFont); the wire strings equal the member
        /// names.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Default")]
        Default = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Dialog")]
        Dialog = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Palette")]
        Palette = 2,

        [global::System.Runtime.Serialization.EnumMember(Value = "Mono")]
        Mono = 3,

        [global::System.Runtime.Serialization.EnumMember(Value = "SansSerif")]
        SansSerif = 4,
    }
    
    /// <summary>
    /// File Launch Type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum FileLaunchType
    {
        /// <summary>
        /// Save, Open and SaveAndOpen are 0, 1 and 2. From TryLaunch on, each value is the next
        /// single bit, from 4 up to 256. A combined value such as Open | TryLaunch = 1 | 4 = 5
        /// matches no member, and Enum.ToString prints it as 5 because the type has no Flags
        /// attribute.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Save")]
        Save = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Open")]
        Open = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "SaveAndOpen")]
        SaveAndOpen = 2,

        [global::System.Runtime.Serialization.EnumMember(Value = "TryLaunch")]
        TryLaunch = 4,

        [global::System.Runtime.Serialization.EnumMember(Value = "LaunchAnyway")]
        LaunchAnyway = 8,

        [global::System.Runtime.Serialization.EnumMember(Value = "DoNotTryLaunch")]
        DoNotTryLaunch = 16,

        [global::System.Runtime.Serialization.EnumMember(Value = "DoNotLaunchAnyway")]
        DoNotLaunchAnyway = 32,

        [global::System.Runtime.Serialization.EnumMember(Value = "TempFile")]
        TempFile = 64,

        [global::System.Runtime.Serialization.EnumMember(Value = "Authorize")]
        Authorize = 128,

        [global::System.Runtime.Serialization.EnumMember(Value = "DoNotLaunch")]
        DoNotLaunch = 256,
    }
    
    /// <summary>
    /// Image Format
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum ImageFormat
    {
        /// <summary>
        /// Jpeg is 0 and therefore the default; the wire strings equal the member names.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Jpeg")]
        Jpeg = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Png")]
        Png = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Tiff")]
        Tiff = 2,
    
    }

    /// <summary>
    /// Each implementing record supplies its own static SignalRFunction. Generic code constrained
    /// with where T : MessageBase&lt;T&gt; can read T.SignalRFunction without an instance. T
    /// appears nowhere in the body, and the records pass themselves as T. Because of the static
    /// abstract member, MessageBase&lt;T&gt; itself cannot be used as a type argument.
    /// </summary>
    public interface MessageBase<T>
    {
        /// <summary>
        /// The implementations shown return fixed strings: "SendSubmissionResult" and
        /// "ReceiveChangeEventResponse".
        /// </summary>
        static abstract string SignalRFunction { get; } // Sent to the client
    }

    /// <summary>
    /// Type of signature layout
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum SignatureLayout
    {
        /// <summary>
        /// Text is 0 and therefore the default. The name-only, logo-only and combined layouts are
        /// separate numbers, not bits that combine.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "text")]
        Text = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "name")]
        Name = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "logo")]
        Logo = 2,

        [global::System.Runtime.Serialization.EnumMember(Value = "nameOnly")]
        NameOnly = 3,

        [global::System.Runtime.Serialization.EnumMember(Value = "logoOnly")]
        LogoOnly = 4,

        [global::System.Runtime.Serialization.EnumMember(Value = "nameAndLogo")]
        NameAndLogo = 5,
    }
    
    /// <summary>
    /// Stroke Pattern
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum StrokePattern
    {
        /// <summary>
        /// Thirteen contiguous values, 0 to 12, with no aliases; Solid is 0 and therefore the
        /// default.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Solid")]
        Solid = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Dashed")]
        Dashed = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Dotted")]
        Dotted = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Lowered")]
        Lowered = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Raised")]
        Raised = 4,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Etched")]
        Etched = 5,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Embossed")]
        Embossed = 6,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "DashDot")]
        DashDot = 7,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "DashDotDot")]
        DashDotDot = 8,

        [global::System.Runtime.Serialization.EnumMember(Value = "EtchedInset")]
        EtchedInset = 9,

        [global::System.Runtime.Serialization.EnumMember(Value = "EtchedOutset")]
        EtchedOutset = 10,

        [global::System.Runtime.Serialization.EnumMember(Value = "DoubleBroken")]
        DoubleBroken = 11,

        [global::System.Runtime.Serialization.EnumMember(Value = "DoubleRaised")]
        DoubleRaised = 12,
    }
    
    /// <summary>
    /// Submission Format
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum SubmissionFormat
    {
        /// <summary>
        /// Xml to Fdf take 0 to 8 in order. Each later member is either an alias of one of these or
        /// a further format with an explicit number.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Xml")]
        Xml = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Xdp")]
        Xdp = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Pdf")]
        Pdf = 2,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Xfd")]
        Xfd = 3,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "UrlEncoded")]
        UrlEncoded = 4,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Html")]
        Html = 5,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "FormData")]
        FormData = 6,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Xfdf")]
        Xfdf = 7,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Fdf")]
        Fdf = 8,
        /// <summary>
        /// XFA_XDP, and XDP further down, both equal Xdp (1). The three names share one value and
        /// cannot be told apart once assigned.
        /// </summary>
        XFA_XDP = Xdp,
        PDF = Pdf,
        XML = Xml,
        HTML = Html,
        XFDF = Xfdf,

        /// <summary>
        /// XHTML takes 14 explicitly. The numbers 9 to 13, 15, 17 and 20 to 22 belong to no member,
        /// so casting such an int gives an unnamed value for which Enum.IsDefined returns false.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "XHTML")]
        XHTML = 14,
        /// <summary>
        /// URLEncode and the later URLEncoded both alias UrlEncoded (4). UrlEncodedHtml (19) and
        /// UrlEncodedPost (24) are distinct values.
        /// </summary>
        URLEncode = UrlEncoded,

        [global::System.Runtime.Serialization.EnumMember(Value = "Text")]
        Text = 16,
        XFD = Xfd,

        [global::System.Runtime.Serialization.EnumMember(Value = "FormDataDCNPHTML")]
        FormDataDCNPHTML = 18,

        [global::System.Runtime.Serialization.EnumMember(Value = "UrlEncodedHtml")]
        UrlEncodedHtml = 19,
        XDP = Xdp,
        URLEncoded = UrlEncoded,
        FDF = Fdf,

        /// <summary>
        /// XFDF_FDF is its own value, 23, and not a combination of Xfdf (7) and Fdf (8).
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "XFDF_FDF")]
        XFDF_FDF = 23,

        [global::System.Runtime.Serialization.EnumMember(Value = "UrlEncodedPost")]
        UrlEncodedPost = 24,
    }
    
    /// <summary>
    /// Submission HttpMethod
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum SubmissionHttpMethod
    {
        /// <summary>
        /// Get is 0 and therefore the default; the wire strings equal the member names.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Get")]
        Get = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Post")]
        Post = 1,
    
    }
    
    /// <summary>
    /// Submission TargetType
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum SubmissionTargetType
    {
        /// <summary>
        /// Email is 0 and therefore the default. Url (3) and FileName (4) are separate values from
        /// Http (1) and Other (2).
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "Email")]
        Email = 0,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Http")]
        Http = 1,
        
        [global::System.Runtime.Serialization.EnumMember(Value = "Other")]
        Other = 2,

        [global::System.Runtime.Serialization.EnumMember(Value = "Url")]
        Url = 3,

        [global::System.Runtime.Serialization.EnumMember(Value = "FileName")]
        FileName = 4,
    }

}
