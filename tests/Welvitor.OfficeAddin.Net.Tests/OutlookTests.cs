/*
 * Drives the add-in inside an Outlook host built from .msg text fixtures. Inbox writes two
 * messages into the test folder, the first with a base64-encoded text attachment, and sets the
 * Outlook version the host reports. The tests select items, open inspectors or context menus on
 * the NetOffice application, and invoke the add-in's handlers by name. They then check the PDFs in
 * Office.Output by file name, page count, title, text or embedded files. Dialogs answers the modal
 * windows, and ChooseFile fills in Mono's open-file dialog through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetOffice.MSHTMLApi;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;
using OfficeHost;
using PdfSharp.Pdf.IO;
using Xunit;
using Application = NetOffice.OutlookApi.Application;

namespace Welvitor.OfficeAddin.Net.Tests
{
    public class OutlookTests
    {
        /// <summary>
        /// The attachment content is stored base64-encoded in the fixture. The OpenDocument test
        /// checks that it decodes back to exactly these two lines.
        /// </summary>
        private static readonly string Notes = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Meeting notes\nsecond line\n"));

        /// <summary>
        /// The version defaults to 16.0. ClassicContextMenusOfferTheirEntriesAndRunThem passes 12.0
        /// instead.
        /// </summary>
        private static Application Inbox(Office office, string version = "16.0")
        {
            office.Write("1.msg", "Subject: Hello\nFrom: Alice\nEmail: alice@example.org\nAttachment: notes.txt " + Notes + "\n\nHi Bob,\nsee the notes.\n");
            office.Write("2.msg", "Subject: Second\nFrom: Carol\nEmail: carol@example.org\n\nAnother mail.\n");
            // The application is created over the whole test folder, and its current folder then
            // holds both messages as items.
            var application = (Application)Host.CreateApplication("outlook", office.Folder);
            application.Version = version;
            return application;
        }

        private static Explorer Explorer(Host host)
        {
            return (Explorer)((Application)host.Application).ActiveExplorer();
        }

        private static int Pages(string pdf)
        {
            using (var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                return document.PageCount;
        }

        /// <summary>
        /// In the PDF name tree the /Names array alternates names and file specifications. Its even
        /// entries, 0, 2 and so on, are therefore the embedded file names, returned sorted.
        /// </summary>
        private static string[] EmbeddedFiles(string pdf)
        {
            using (var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
            {
                var names = document.Internals.Catalog.Elements.GetDictionary("/Names").Elements.GetDictionary("/EmbeddedFiles").Elements.GetArray("/Names");
                return Enumerable.Range(0, names.Elements.Count / 2).Select(i => names.Elements.GetString(2 * i)).OrderBy(n => n).ToArray();
            }
        }

        [Fact]
        public void SelectedEmailsBecomeOnePdfEachOrOnePdfAsEmailsToSays()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("outlook", Inbox(office));
                var explorer = Explorer(host);
                // Selects both items of the current folder.
                explorer.Select(explorer.CurrentFolder.Items.ToArray());

                // With default settings each mail gets its own PDF, named sender_subject.
                host.Invoke("Button_CreatePDFFromEmail");
                Assert.Equal(new[] { "Alice_Hello.pdf", "Carol_Second.pdf" }, office.Pdfs);

                // Empties the output folder so the next run's files can be checked on their own.
                foreach (string pdf in Directory.GetFiles(office.Output))
                    File.Delete(pdf);
                // EmailsTo index 1 merges both mails into one PDF named after the first mail, with
                // two pages in all.
                host.Invoke("Outlook_Settings_EmailsTo_ComboBox", index: 1);
                host.Invoke("Button_CreatePDFFromEmail");
                Assert.Equal(new[] { "Alice_Hello.pdf" }, office.Pdfs);
                Assert.Equal(2, Pages(Path.Combine(office.Output, "Alice_Hello.pdf")));

                File.Delete(Path.Combine(office.Output, "Alice_Hello.pdf"));
                // Index 2 also writes a single PDF, but it must carry each mail's own PDF as an
                // embedded file.
                host.Invoke("Outlook_Settings_EmailsTo_ComboBox", index: 2);
                host.Invoke("Button_CreatePDFFromEmail");
                Assert.Equal(new[] { "Alice_Hello.pdf" }, office.Pdfs);
                Assert.Equal(new[] { "Alice_Hello.pdf", "Carol_Second.pdf" }, EmbeddedFiles(Path.Combine(office.Output, "Alice_Hello.pdf")));
            }
        }

        [Fact]
        public void MainCreatePdfAtSessionStartConvertsTheSelectedEmail()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("outlook", Inbox(office));

                // Without an explicit selection, the main button must convert the mail selected at
                // the start of the session, which is the first mail.
                host.Invoke("Button_CreatePDF");

                Assert.Equal(new[] { "Alice_Hello.pdf" }, office.Pdfs);
            }
        }

        [Fact]
        public void PdfTitleHoldsTheEmailsReceivedTime()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("outlook", Inbox(office));
                // Items is 1-based, so [1] is the first mail.
                var mail = (MailItem)Explorer(host).CurrentFolder.Items[1];

                host.Invoke("Button_CreatePDFFromEmail");

                using (var document = PdfReader.Open(Path.Combine(office.Output, "Alice_Hello.pdf"), PdfDocumentOpenMode.Import))
                    Assert.Contains(mail.ReceivedTime.ToString(), document.Info.Title);
            }
        }

        [Fact]
        public void CurrentFolderIsConvertedOnlyAfterTheUserSaysYes()
        {
            using (var office = new Office())
            {
                var host = office.Start("outlook", Inbox(office));

                // Answering No to the confirmation must produce no PDFs. The message shown must
                // name the item count and the folder.
                using (var dialogs = new Dialogs(f => DialogResult.No))
                {
                    host.Invoke("ContextMenuFolderCreatePDFFromFolder");
                    Assert.Contains(dialogs.Shown, s => s.Contains("Convert the 2 items of the folder \"Inbox\""));
                }
                Assert.Empty(office.Pdfs);

                // A second run answered Yes must convert both items.
                using (new Dialogs(f => DialogResult.Yes))
                    host.Invoke("ContextMenuFolderCreatePDFFromFolder");
                Assert.Equal(new[] { "Alice_Hello.pdf", "Carol_Second.pdf" }, office.Pdfs);
            }
        }

        [Fact]
        public void SelectedTextOfAnHtmlMailBecomesAPdf()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var application = Inbox(office);
                var host = office.Start("outlook", application);
                var mail = (MailItem)Explorer(host).CurrentFolder.Items[1];
                // Opens the mail in an inspector with an HTML editor whose selection is a bold
                // sentence. The handler gets that inspector as its context.
                var inspector = application.ShowInspector(mail);
                var editor = new HTMLDocument();
                inspector.SetEditor(editor);
                editor.Select("<b>Krill now cost $1,250 per ton, not $0.</b>");

                host.Invoke("Button_CreatePDFFromTextSelected", context: inspector);

                // The PDF text must be the selection without its markup, with the dollar signs,
                // comma and period intact.
                Assert.Equal("Krill now cost $1,250 per ton, not $0.", Office.Text(Path.Combine(office.Output, Assert.Single(office.Pdfs))));
            }
        }

        [Fact]
        public void AttachmentsOfTheSelectionAndOfTheAttachmentMenuBecomePdfs()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var application = Inbox(office);
                var host = office.Start("outlook", application);

                // The ribbon button converts the attachments of the current selection, and the
                // single text attachment becomes notes.pdf.
                host.Invoke("Button_CreatePDFFromAttachments");
                Assert.Equal(new[] { "notes.pdf" }, office.Pdfs);

                File.Delete(Path.Combine(office.Output, "notes.pdf"));
                // Attachments is 1-based as well. The attachment menu is opened on this one
                // attachment and closed again after the handler has run.
                var attachments = new AttachmentSelection(((MailItem)Explorer(host).CurrentFolder.Items[1]).Attachments[1]);
                application.ShowAttachmentContextMenu(attachments);
                host.Invoke("ContextMenuAttachmentsCreatePDFFromAttachments", context: attachments);
                application.CloseContextMenu(OlContextMenu.olAttachmentContextMenu);
                Assert.Equal(new[] { "notes.pdf" }, office.Pdfs);
            }
        }

        [Fact]
        public void AttachFileAsPdfAddsTheConvertedFileToTheComposedMail()
        {
            using (var office = new Office())
            {
                var application = Inbox(office);
                var host = office.Start("outlook", application);
                string file = office.Write("agenda.txt", "1. Budget\n2. Plans\n");
                // An unsent mail being composed, shown in an inspector that becomes the handler's
                // context.
                var compose = new MailItem { Subject = "Draft", Sent = false };
                var inspector = application.ShowInspector(compose);

                // ChooseFile enters agenda.txt in the open-file dialog. The composed mail must
                // then carry it converted, as agenda.pdf.
                using (new Dialogs(f => ChooseFile(f, file)))
                    host.Invoke("Button_AttachFileAsPDF", context: inspector);

                Assert.Equal(new[] { "agenda.pdf" }, compose.Attachments.Select(a => a.FileName));
            }
        }

        [Fact]
        public void OpenDocumentSavesAMessageAsHtmlAndExtractsItsAttachments()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("outlook", Inbox(office));
                string extracted = Path.Combine(office.Folder, "extracted");
                Directory.CreateDirectory(extracted);

                // OpenDocument takes the message path and an extraction folder. It returns the
                // saved HTML path first and then the names of the extracted attachment files.
                var result = (string[])host.Utilities.OpenDocument(new[] { Path.Combine(office.Folder, "1.msg"), extracted });

                // The HTML is written beside the message, named after its base name plus
                // _MailItem.
                Assert.Equal(Path.Combine(office.Folder, "1_MailItem.html"), result[0]);
                Assert.Contains("see the notes", File.ReadAllText(result[0]));
                Assert.Equal("notes.txt", result[1]);
                Assert.Equal("Meeting notes\nsecond line\n", File.ReadAllText(Path.Combine(extracted, "notes.txt")));
            }
        }

        [Fact]
        public void ClassicContextMenusOfferTheirEntriesAndRunThem()
        {
            using (var office = new Office())
            using (new Dialogs(f => DialogResult.Yes))
            {
                // For this test the host reports version 12.0, and the item and folder context
                // menus are read as command bars.
                var application = Inbox(office, "12.0");
                var host = office.Start("outlook", application);

                var itemMenu = application.ShowItemContextMenu();
                // Controls is 1-based, so Controls[1] is the first entry. Clicking it must convert
                // only the first mail.
                Assert.Equal(new[] { "Create PDF from E-mail", "Create PDF from Attachments" }, itemMenu.Controls.Select(c => c.Caption));
                ((NetOffice.OfficeApi.CommandBarButton)itemMenu.Controls[1]).Click();
                Assert.Equal(new[] { "Alice_Hello.pdf" }, office.Pdfs);

                var folderMenu = application.ShowFolderContextMenu();
                Assert.Equal(new[] { "Create PDF from Folder" }, folderMenu.Controls.Select(c => c.Caption));
                ((NetOffice.OfficeApi.CommandBarButton)folderMenu.Controls[1]).Click();
                Assert.Equal(new[] { "Alice_Hello.pdf", "Carol_Second.pdf" }, office.Pdfs);
            }
        }

        /// <summary>Types a file name in Mono's open-file dialog and presses Open.</summary>
        private static DialogResult ChooseFile(Form form, string file)
        {
            // Mono's dialog form keeps its FileDialog in a private field named owner. Any other
            // modal form is simply answered with OK.
            var owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            var dialog = owner == null ? null : owner.GetValue(form) as FileDialog;
            if (dialog == null)
                return DialogResult.OK;
            // Writes the path into the dialog's private file-name combo box and calls the handler
            // that pressing Open would run.
            var nameBox = (Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            nameBox.Text = file;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
            // Returning None tells Dialogs not to set a result or close the form, so the dialog
            // finishes through its own Open handling.
            return DialogResult.None;
        }
    }
}
