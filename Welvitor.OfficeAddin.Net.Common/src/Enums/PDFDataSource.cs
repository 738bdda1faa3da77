using System;

namespace Welvitor.OfficeAddin.Net.Common.Enums
{
    /// <summary>
    /// What a "Create PDF" action converts; flags so the context menus can offer several at once.
    /// The other names are the ones the hosts' code uses for the same source. ActiveDocument, the
    /// source every host starts on, is the main source of each host: the document, in Outlook the
    /// selected e-mail, so it shares Email's value.
    /// </summary>
    [Flags]
    public enum PDFDataSource
    {
        None = 0,
        Email = 1,
        Attachments = 2,
        Folder = 4,
        Text = 8,
        ActiveDocument = Email,
        AttachmentSelection = 32,
        PrintOption = 64,

        INTERNET_EMAIL_SELECTED = Email,
        Attachment = Attachments,
        FromAttachments = Attachments,
        INTERNET_EMAIL_ATTACHMENTS_SELECTED = Attachments,
        FromFolder = Folder,
        MultipleEmails = Folder,
        INTERNET_EMAIL_FOLDER_SELECTED = Folder,
        TextSelection = Text,
        SelectedText = Text,
        SELECTED_TEXT = Text,
        SELECTED = Text,
        Selection = Text,
        FromSelectedTextInActiveDocument = Text,
        FromActiveDocument = ActiveDocument,
        CurrentDocument = ActiveDocument,
        DOCUMENT = ActiveDocument,
        OpenAttachments = AttachmentSelection
    }
}
