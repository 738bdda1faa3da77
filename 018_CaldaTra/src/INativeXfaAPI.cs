/*
 * Defines the contract a runtime backend implements to host an XFA or PDF document, along with the
 * enums it exchanges. Callers open a document from bytes, query pages, widgets, shapes and
 * annotations by page index, push widget and annotation edits, and fetch bytes back. Work that
 * needs the host, such as message boxes, file pickers, submission, navigation and printing, leaves
 * the backend as events. The host's answers come back through the matching On...Received methods.
 */
using System.Runtime.Serialization;

namespace CaldaTra;

public enum FilePickerType
{
	Open,
	SaveAs,
	/// <summary>
	/// OpenFile, SaveAsFile and Save are aliases sharing the values of Open and SaveAs. A SaveAs
	/// value converted back to a name may therefore print as SaveAs, SaveAsFile or Save.
	/// </summary>
	OpenFile = Open,
	SaveAsFile = SaveAs,
	Save = SaveAs,
}

public enum UpdateEventType
{
	Update = 0,
	Click = 1,
	MouseEnter = 2,
	MouseExit = 3,
	MouseUp = 4,
	MouseDown = 5,
	Enter = 6,
	Exit = 7,
	Change = 8,
	// Should not appear in the actual payload to the host: it is used purely for an internal lookup.
	Unknown = 9,
	FullEnter = 10,
	FullExit = 11,

}

/// <summary>
/// Flag values are powers of two so actions combine, for example Click | Enter is 2 + 64 = 66. They
/// do not line up with UpdateEventType numbers, where Change is 8 rather than 1, so the two enums
/// cannot be cast into each other.
/// </summary>
[Flags]
public enum WidgetActionFlags
{
	None = 0,
	Change = 1,
	Click = 2,
	MouseEnter = 4,
	MouseExit = 8,
	MouseUp = 16,
	MouseDown = 32,
	Enter = 64,
	Exit = 128
}

public enum MessageType
{
	Error,
	Warning,
	Question,
	Status,
	OK,

}

/// <summary>
/// EnumMember values give the lower-case names used by serializers that read EnumMemberAttribute,
/// such as DataContract serialization.
/// </summary>
public enum BlendMode
{
	[EnumMember(Value = "inherit")] Inherit,
	[EnumMember(Value = "normal")] Normal,
	[EnumMember(Value = "multiply")] Multiply,
	[EnumMember(Value = "screen")] Screen,
	[EnumMember(Value = "difference")] Difference,
	[EnumMember(Value = "exclusion")] Exclusion,
	[EnumMember(Value = "unknown")] Unknown
}

public enum MenuItem
{
	Print,
	SaveAs,
	Unknown,
	About,

}

/**
 * API which must be implemented by the backend when used in runtime
 */
public interface INativeXfaAPI
{
	// Actions that the Backend must action.
	bool Open(byte[] data, string fileName = "", OpenOptions options = null);

	byte[] Fetch(bool flatten = false);
	void Close();
	bool IsOpen();
	string GetDocumentType();

	// Note: it would be cleaner to replace this with a per-dialog event EventArgs class,
	// but that's not how the existing dialog result code works so we leave this for now.
	bool OnMessageBoxResultReceived(string result);
	void OnFilePickerResultReceived(IList<string> paths, IList<PickedFile> files = null);
	void OnSubmissionResultReceived(bool succeeded);
	void OnHostDisconnected();

	void ShowMessage(string message, string title, MessageType type);
	/// <summary>
	/// The change text and the selection bounds are passed by ref, so an implementation can rewrite
	/// the inserted text and the selection range the caller sees after the call.
	/// </summary>
	string OnFieldEdit(string name, ref string change, string previousValue, ref int startSelection, ref int endSelection);

	INativeXfaHistory GetHistory();
	int GetNumPages();
	int GetNumFields();
	IList<TextSearchHit> FindOnPage(int pageIndex, string text, bool matchWholeWord, bool matchCase);
	Dimensions GetPageDimensions(int pageIndex);
	void RequestPages(int firstPage, int numPages);
	IList<BaseWidget> GetWidgets(int pageIndex);
	IList<BaseShape> GetShapes(int pageIndex);
	IList<BaseAnnotation> GetAnnotations(int pageIndex);
	byte[] GetFlattenedDocumentForPrintData(bool includeAnnotations = true);
	byte[] GetFlattenedDocumentData();
	byte[] GetPrintCopyData();

	/// <summary>
	/// Used to update/set a value for a group of widgets.	
	/// </summary>
	void UpdateWidgets(UpdateParamaters updateParameters);

	/// <summary>
	/// Creates and applies signature to given widget
	/// </summary>
	bool SignWidget(SignParameters signParameters);

	void UpdateAnnotation(int pageIndex, BaseAnnotation annotation);
	void DeleteAnnotation(int pageIndex, string id);
	void FlattenAnnotation(int pageIndex, string id);
	void FlattenAllAnnotations();
	void AddMarkup(int pageIndex, MarkupAnnotation markup, PopupAnnotation popup, DocumentAppearanceSource appearanceSource);
	void OpenFileAttachmentAnnotation(int pageIndex, string id, FileLaunchType launchType, bool serialize);

	IList<AttachmentInfo> GetAttachments();
	bool CanModifyAttachments();
	/// <summary>
	/// Attachment operations return a nullable AttachmentErrorReason, and fileData arrives as a
	/// string rather than a byte array.
	/// </summary>
	AttachmentErrorReason? AddAttachment(string fileName, string fileData, bool replace);
	AttachmentErrorReason? DeleteAttachment(string name);
	AttachmentErrorReason? OpenAttachment(string name, FileLaunchType launchType, bool serialize);

	string GetFileName();
	void ExtractImage(string name, ImageFormat format, bool serialize);

	DocumentContent GetContent();
	/// <summary>
	/// Returns the same DocumentDifference type that ChangeDetection.CalculateDifference builds.
	/// </summary>
	ChangeCollections.DocumentDifference LastChange();
	void Reset();

	IList<CaldaTra.Native.EmbeddedFontInfo> GetEmbeddedFonts();
	byte[] GetEmbeddedFontBytes(string fontId);

	event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
	event EventHandler<DocumentFailedToOpenEventArgs> DocumentFailedToOpen;
	event EventHandler<DocumentClosedEventArgs> DocumentClosed;
	event EventHandler<DocumentUpdatedEventArgs> DocumentStateChanged;
	event EventHandler<DocumentPagesRequestedEventArgs> DocumentPagesRequested;
	event EventHandler<SendFileEventArgs> SendFileRequested;
	event EventHandler<DocumentNavigationEventArgs> NavigationRequested;
	event EventHandler<ExecuteMenuItemEventArgs> ExecuteMenuItemRequested;
	event EventHandler<ExecDialogEventArgs> ExecDialogRequested;
	event EventHandler<MessageBoxEventArgs> MessageBoxRequested;
	event EventHandler<SignaturesListArgs> SignaturesListed;
	event EventHandler<SubmissionEventArgs> DocumentSubmitted;
	event EventHandler<PrintParameters> PrintRequested;
	event EventHandler<FilePickerRequestedEventArgs> FilePickerRequested;
	event EventHandler<RuntimeHighlightChangedEventArgs> RuntimeHighlightChanged;
	event EventHandler<ShowAttachmentsEventArgs> ShowAttachmentsRequested;
}
