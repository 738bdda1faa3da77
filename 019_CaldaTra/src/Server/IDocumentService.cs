/*
 * Declares the server-side operations on document sessions, each identified by a connection id
 * string. A session is attached with NewDocument or opened from a string, a byte array or a file
 * path. Later calls edit, page, save, print, sign, search or annotate it, and CloseDocument closes
 * it. Several methods pass host replies back into a session, such as message-box, file-picker,
 * sign-failure and submission results. LiveConnectionIds and HasOpenDocs report which sessions
 * exist.
 */
using System.Diagnostics;
using CaldaTra.Messages;

namespace CaldaTra.Server;


/// <summary>
/// Service managing XFA document sessions, keyed by connection id.
/// </summary>
public interface IDocumentService
{
    /// <summary>Live connection ids.</summary>
    IReadOnlySet<string> LiveConnectionIds { get; }

    /// <summary>
    /// Attaches an already created native document object to the connection, whereas the Open
    /// methods take the document's raw content.
    /// </summary>
    void NewDocument(string connectionId, INativeXfaAPI document);

    /// <summary>
    /// Closes the document session of the given connection.
    /// </summary>
    void CloseDocument(string connectionId);

    /// <summary>
    /// The three Open methods share the same optional tail: perfTimer defaults to null and both
    /// flags default to false, so a caller can pass only the source.
    /// </summary>
    void OpenDocument(string connectionId, string fileStream, Stopwatch? perfTimer = null, bool hostReportsSubmissionResults = false, bool inlineFiles = false);

    void OpenDocumentFromBytes(string connectionId, byte[] documentData, Stopwatch? perfTimer = null, bool hostReportsSubmissionResults = false, bool inlineFiles = false);

    void OpenDocumentFromFile(string connectionId, string filePath, Stopwatch? perfTimer = null, bool hostReportsSubmissionResults = false, bool inlineFiles = false);

    void ReportOpenFailed(string connectionId);

    /// <summary>
    /// forPrint defaults to false, so a plain save-as call passes only the flatten choice.
    /// </summary>
    void SaveAsDocument(string connectionId, bool flatten, bool forPrint = false);

    void UpdateDocument(string connectionId, UpdateMessage updateParameters);

    void SignDocument(string connectionId, SignMessage signMessage);

    void ReportSignFailed(string connectionId, string fieldName);

    void NotifyFieldEdit(string connectionId, string name, string change, string previousValue, int startSelection, int endSelection);

    /// <summary>
    /// The range is a first page plus a count, so firstPage 2 with numPages 3 covers pages 2, 3 and
    /// 4.
    /// </summary>
    void GetDocumentPages(string connectionId, int firstPage, int numPages);

    void ResetDocument(string connectionId);

    void RedoDocument(string connectionId);

    void UndoDocument(string connectionId);

    /// <summary>
    /// Unlike the other per-connection calls, this one returns a bool to its caller.
    /// </summary>
    bool Disconnect(string connectionId);

    void SaveDocument(string connectionId);

    void PrintDocument(string connectionId);

    void SaveOnExitDocument(string connectionId);

    void EmailDocument(string connectionId);

    void FetchDocumentForVerification(string connectionId);

    void MessageBoxResult(string connectionId, string result);

    void FilePickerResult(string connectionId, ICollection<string> paths, ICollection<PickedFile> files);

    /// <summary>A connection-scoped <c>SubmissionResult</c> host reply.</summary>
    void SubmissionResult(string connectionId, bool succeeded);

    bool HasOpenDocs();

    void DeleteAnnotation(string connectionId, int page, string id);

    /// <summary>
    /// pageIndex is nullable, unlike the int page taken by the other annotation calls, so a caller
    /// may leave it out.
    /// </summary>
    void FlattenAnnotation(string connectionId, bool flattenAll, int? pageIndex, string id);

    void UpdateAnnotation(string connectionId, int page, BaseAnnotation annotation);

    /// <summary>
    /// The markup and its popup are passed as two separate annotations, along with the source for
    /// their appearance.
    /// </summary>
    void AddMarkup(string connectionId, int page, BaseAnnotation markup, BaseAnnotation popup, AppearanceSource appearanceSource);

    void RenderMarkupAppearance(string connectionId, AppearanceSource appearanceSource);

    void OpenFileAttachmentAnnotation(string connectionId, int pageIndex, string id, FileLaunchType launchType, bool serialize);

    void GetEmbeddedFontAsync(string connectionId, GetEmbeddedFontMessage message);

    void Search(string connectionId, SearchMessage message);

    void CancelSearch(string connectionId);

    void ExtractImage(string connectionId, string name, ImageFormat format, bool serialize);

    void GetAttachments(string connectionId);

    void AddAttachment(string connectionId, string fileName, string fileData, bool replace);

    void DeleteAttachment(string connectionId, string name);

    void OpenAttachment(string connectionId, string name, FileLaunchType launchType, bool serialize);
}
