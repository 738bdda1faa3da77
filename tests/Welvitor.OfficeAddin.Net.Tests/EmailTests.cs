/*
 * Drives the add-in's create-PDF-and-email button in a Word host. No dialog may appear on the way.
 * Afterwards the mail outbox must hold exactly one message folder, with a text record naming the
 * attachment and a one-page offer.pdf beside it.
 */
using System;
using System.IO;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Welvitor.OfficeAddin.Net.Tests
{
    public class EmailTests
    {
        [Fact]
        public void CreatePdfAndEmailLeavesTheMessageWithThePdfAttachedInTheOutbox()
        {
            using (var office = new Office())
            using (var dialogs = new Dialogs())
            {
                string outbox = Path.Combine(office.Folder, "outbox");
                // The outbox location is passed through an environment variable. It is cleared in
                // finally so it can't leak into later tests in the same process.
                Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
                try
                {
                    var host = office.Start("word", office.Write("offer.docx", "# Offer\nTwo hundred pounds.\n"));

                    host.Invoke("Button_CreatePDFAndEmail");

                    Assert.Empty(dialogs.Shown);
                    // Assert.Single checks that there is exactly one message folder and returns
                    // it.
                    string message = Assert.Single(Directory.GetDirectories(outbox));
                    Assert.Contains("Attachment: offer.pdf", File.ReadAllText(Path.Combine(message, "message.txt")));
                    using (var document = PdfReader.Open(Path.Combine(message, "offer.pdf"), PdfDocumentOpenMode.Import))
                        Assert.Equal(1, document.PageCount);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
                }
            }
        }
    }
}
