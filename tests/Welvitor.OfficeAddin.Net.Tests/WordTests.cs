/*
 * Drives the Word add-in end to end through the Office, Dialogs and host helpers. Each test writes
 * the report text into a fresh Office folder as report.docx and starts a Word host on it. It then
 * presses ribbon controls with Invoke or calls the automation object in host.Utilities. Checkboxes
 * and options are set before Button_CreatePDF is invoked, and the export follows the state they
 * leave. The PDF lands beside the document as report.pdf and is read back with PdfSharp. Dialogs
 * records the text of each dialog shown inside its scope, and the lambda passed to it picks the
 * answer.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using NetOffice.OfficeApi;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Welvitor.OfficeAddin.Net.Tests
{
    public class WordTests
    {
        /// <summary>
        /// Two top-level headings with one second-level heading under the first, plus one inline
        /// link. The bookmark test expects exactly this nesting, and the selection test selects the
        /// text under Details.
        /// </summary>
        private const string Report = "# Introduction\nThe stand-in report, see [the site](http://example.org).\n## Details\nSome details.\n# Summary\nThe end.\n";

        [Fact]
        public void CreatePdfThroughTheAutomationObjectWritesThePdfWithTheDocumentsTitleAndAuthor()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("word", office.Write("report.docx", Report));
                // Title and Author are set on the open document's built-in properties, so the
                // assertions below show that the PDF metadata is copied from them.
                var properties = (DocumentProperties)((NetOffice.WordApi.Application)host.Application).ActiveDocument.BuiltInDocumentProperties;
                properties["Title"].Value = "Quarterly report";
                properties["Author"].Value = "Ann Author";

                // CreatePdf reports success as true, and it runs without any ribbon click.
                Assert.True(host.Utilities.CreatePdf());

                using (var document = PdfReader.Open(Path.Combine(office.Folder, "report.pdf"), PdfDocumentOpenMode.Import))
                {
                    Assert.Equal("Quarterly report", document.Info.Title);
                    Assert.Equal("Ann Author", document.Info.Author);
                }
            }
        }

        [Fact]
        public void SecurePdfFromTheRibbonAsksForTheSecureSettingsAndEncryptsThePdf()
        {
            using (var office = new Office())
            using (var dialogs = new Dialogs())
            {
                var host = office.Start("word", office.Write("report.docx", Report));
                // Ticking Secure routes Create PDF through the secure settings dialog, and the
                // UserPassword option set next is the password the PDF must then require.
                host.Invoke("Creation_Secure_CheckBox", pressed: true);
                host.Utilities.SetOption("UserPassword", "open-me");

                host.Invoke("Button_CreatePDF");

                Assert.Contains(dialogs.Shown, s => s.StartsWith("CreateSecureDialog"));
                string pdf = Path.Combine(office.Folder, "report.pdf");
                // Opening without a password must throw, which shows the file is encrypted; the
                // Dispose only matters if it opens anyway.
                Assert.ThrowsAny<System.Exception>(() => PdfReader.Open(pdf, PdfDocumentOpenMode.Import).Dispose());
                // The user password opens it, and the short report fits on one page.
                using (var document = PdfReader.Open(pdf, "open-me", PdfDocumentOpenMode.Import))
                    Assert.Equal(1, document.PageCount);
            }
        }

        [Fact]
        public void PdfAWithSecurityAsksToDropTheSecurityAndStopsWhenRefused()
        {
            using (var office = new Office())
            {
                var host = office.Start("word", office.Write("report.docx", Report));
                host.Invoke("Creation_Secure_CheckBox", pressed: true);
                // Secure together with PDF/A is the conflicting pair, so the export asks whether
                // to drop the security.
                host.Invoke("Creation_PDFA_CheckBox", pressed: true);
                string pdf = Path.Combine(office.Folder, "report.pdf");

                // Cancel refuses, so the export stops: no file is written and the Secure checkbox
                // stays pressed.
                using (var dialogs = new Dialogs(f => DialogResult.Cancel))
                {
                    host.Invoke("Button_CreatePDF");
                    Assert.Contains(dialogs.Shown, s => s.Contains("PDF/A files cannot be secured"));
                }
                Assert.False(File.Exists(pdf));
                Assert.True((bool)host.Get("Creation_Secure_CheckBox", "getPressed"));

                // OK accepts, so Secure is unpressed and an unencrypted PDF is written that opens
                // with no password.
                using (new Dialogs(f => DialogResult.OK))
                    host.Invoke("Button_CreatePDF");
                Assert.False((bool)host.Get("Creation_Secure_CheckBox", "getPressed"));
                using (var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                    Assert.Equal(1, document.PageCount);
            }
        }

        [Fact]
        public void CreatePdfFromSelectedTextHoldsTheSelectionAlone()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("word", office.Write("report.docx", Report));
                // Select returns true once the text is found and selected in the document.
                Assert.True(host.Select("Some details."));

                host.Invoke("ContextMenuTextCreatePDFFromSelectedText");

                // Office.Text extracts the PDF's text. Finding the Details body but not the first
                // heading shows that only the selection was exported.
                string text = Office.Text(Path.Combine(office.Folder, "report.pdf"));
                Assert.Contains("details", text);
                Assert.DoesNotContain("Introduction", text);
            }
        }

        [Fact]
        public void AnExistingPdfIsAppendedToWhenTheUserSaysSo()
        {
            using (var office = new Office())
            {
                var host = office.Start("word", office.Write("report.docx", Report));
                // The first export creates a one-page report.pdf, so the second one meets an
                // existing file.
                using (new Dialogs())
                    host.Invoke("Button_CreatePDF");

                // Answering No to the already-exists prompt appends the new pages instead of
                // replacing the file, giving 1 + 1 = 2 pages.
                using (var dialogs = new Dialogs(f => DialogResult.No))
                {
                    host.Invoke("Button_CreatePDF");
                    Assert.Contains(dialogs.Shown, s => s.Contains("already exists"));
                }

                using (var document = PdfReader.Open(Path.Combine(office.Folder, "report.pdf"), PdfDocumentOpenMode.Import))
                    Assert.Equal(2, document.PageCount);
            }
        }

        [Fact]
        public void UnknownOptionsAreRefused()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("word", office.Write("report.docx", Report));

                // A name outside the known options returns false, while matching ignores letter
                // case, so the lower-case userpassword is accepted.
                Assert.False(host.Utilities.SetOption("NoSuchOption", true));
                Assert.True(host.Utilities.SetOption("userpassword", "x"));
            }
        }

        [Fact]
        public void Office2007GetsTheRibbonInTheOlderSchemaWithoutContextMenus()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                // A Word application reporting version 12.0 is built and handed to Start in place
                // of a path, so the add-in chooses its ribbon by that version.
                var word = new NetOffice.WordApi.Application { Version = "12.0" };
                word.Documents.Open(office.Write("report.docx", Report));
                var host = office.Start("word", word);

                // The 2006 customui namespace is the older ribbon schema, which has no context
                // menus, yet the Create PDF button is still defined.
                Assert.Contains("http://schemas.microsoft.com/office/2006/01/customui", host.RibbonXml);
                Assert.DoesNotContain("contextMenu", host.RibbonXml);
                Assert.NotNull(host.Control("Button_CreatePDF"));
            }
        }

        [Fact]
        public void CreatePdfWithoutAnActiveDocumentMakesNoPdf()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("word", office.Write("report.docx", Report));
                ((NetOffice.WordApi.Application)host.Application).ActiveDocument.Close(false);

                // With the only document closed unsaved, Create PDF finds no active document,
                // writes no PDF and logs the failed check.
                host.Invoke("Button_CreatePDF");

                Assert.Empty(Directory.GetFiles(office.Folder, "*.pdf"));
                Assert.Contains("ActiveDocumentExists fail", office.Log);
            }
        }

        [Fact]
        public void PreProcessingWritesTheHeadingBookmarksAndLinksAsXml()
        {
            using (var office = new Office())
            using (new Dialogs(f => DialogResult.None))
            {
                var host = office.Start("word", office.Write("report.docx", Report));
                string xmlPath = Path.Combine(office.Folder, "report.xml");

                // Writes the heading bookmarks and link positions as XML to the given path, and
                // returns 0 for this document.
                Assert.Equal(0L, host.Utilities.GeneratePreProcessInfoSharp(xmlPath, true, true));

                var xml = XDocument.Load(xmlPath);
                // Root Bookmarks holds only the top-level headings, in document order;
                // second-level ones nest inside their parent Bookmark element.
                var topLevel = xml.Root.Element("Bookmarks").Elements("Bookmark").ToList();
                Assert.Equal(new[] { "Introduction", "Summary" }, topLevel.Select(b => (string)b.Attribute("Title")));
                Assert.Equal("Details", (string)topLevel[0].Element("Bookmark").Attribute("Title"));
                // Each link is recorded under its Page with its target address and a box whose
                // Right edge lies to the right of Left.
                var link = xml.Root.Element("Pages").Element("Page").Element("Link");
                Assert.Equal("http://example.org", (string)link.Attribute("Address"));
                Assert.True((float)link.Attribute("Right") > (float)link.Attribute("Left"));
            }
        }

        [Fact]
        public void RibbonAnswersItsStateAndTheSettingsOutliveTheSession()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                string document = office.Write("report.docx", Report);
                var host = office.Start("word", document);
                // getLabel and getImage are the ribbon callbacks Office calls for a control's
                // caption and icon.
                Assert.Equal("Create PDF", host.Get("Button_CreatePDF", "getLabel"));
                Assert.IsType<System.Drawing.Bitmap>(host.Get("Button_CreatePDF", "getImage"));
                Assert.False((bool)host.Get("Creation_PDFA_CheckBox", "getPressed"));

                // Pressing a checkbox changes the stored setting and invalidates that control, so
                // Office asks getPressed again.
                host.Invoke("Creation_PDFA_CheckBox", pressed: true);
                host.Invoke("Word_Settings_HeadingToBookmarks_CheckBox", pressed: false);
                Assert.True((bool)host.Get("Creation_PDFA_CheckBox", "getPressed"));
                Assert.Contains("Creation_PDFA_CheckBox", host.Ribbon.InvalidatedControls);
                // Stop ends this session. The next Start on the same document must read both
                // changed settings back from the ini file written under the Office folder's config
                // path.
                host.Stop();

                var next = office.Start("word", document);
                Assert.True((bool)next.Get("Creation_PDFA_CheckBox", "getPressed"));
                Assert.False((bool)next.Get("Word_Settings_HeadingToBookmarks_CheckBox", "getPressed"));
                Assert.True(File.Exists(Path.Combine(office.Folder, "config", "Welvitor", "OfficeAddin", "WelvitorWordAddin.ini")));
            }
        }
    }
}
