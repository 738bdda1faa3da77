/*
 * Operations a document asks its host to perform: opening attachments, navigating by SOM
 * expression, showing message boxes, printing, running menu items and picking files. There is also
 * an event for document state changes.
 */
using TallComponents.PDF.Forms.Widgets;
using TallComponents.PDF.JavaScript.Scripting;

namespace CaldaTra;

public interface XfaHostDocumentInterface
{
    void OpenAttachment(string filename, bool allowAuthorization, int launchType);

    event EventHandler<DocumentUpdatedEventArgs>? DocumentStateChanged;

    bool RequestNavigation(NavigationType navigationType, string somExpression);
    
    AlertResult RequestMessageBox(string type, string title, string description, IList<string> buttonLabels);

    void RequestPrint(PrintParameters printParameters);

    void ExecuteMenuItem(MenuItem menuItem);

    IList<string> RequestFilePicker(FilePickerType type, string filter, bool allowMultipleFiles, bool allowAllFilesFilter);
}
