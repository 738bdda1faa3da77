using CaldaTra.Messages.DocumentModel;
using TallComponents.PDF.JavaScript.Scripting;

namespace CaldaTra;

public interface IXfaHostDocument : IAttachmentOpener
{
    /// <summary>
    /// widgetIndex and pageNumber are used only by the navigation types that need them, such as
    /// SetFocus and GotoPage.
    /// </summary>
    bool RequestNavigation(NavigationType navigationType, string destination, int? widgetIndex = null, int? pageNumber = null);
    AlertResult RequestMessageBox(string type, string title, string description, IList<string> buttonLabels);
    void RequestPrint(PrintParameters printParameters);
    void ExecuteMenuItem(MenuItem menuItem);
    void RequestExecDialog(DialogDescription description);
    /// <summary>
    /// Returns paths only; RequestFiles returns the paths together with the picked file contents.
    /// </summary>
    IList<string> RequestFilePicker(FilePickerType type, string filter, bool allowMultipleFiles, bool allowAllFilesFilter);
    (IList<string> Paths, IList<PickedFile> Files) RequestFiles(FilePickerType type, string filter, bool allowMultipleFiles, bool allowAllFilesFilter);
    /// <summary>
    /// Returns whether the submission was started; the final outcome comes back later through
    /// OnSubmissionResultReceived.
    /// </summary>
    bool SubmitDocument(DocumentSubmission.SubmitParams submitParams);
    event EventHandler<DocumentUpdatedEventArgs> DocumentStateChanged;

    /// If true, the native submit engine rewrites network submits as a data submit so that large attachment
    /// payloads travel as send-file events instead of stringified HTTP content (the large-payload workaround).
    bool SendFilesAsData { get; }

    /// Notify the host that the run-time highlight has been turned on/off (e.g. by the View menu toggle).
    void NotifyRuntimeHighlightChanged(bool enabled, string color);

    /// <summary>
    /// openAddDialog opens the add-attachment dialog straight away as well as showing the panel.
    /// </summary>
    void RequestShowAttachments(AttachmentsPanelAction action, bool openAddDialog);
}
