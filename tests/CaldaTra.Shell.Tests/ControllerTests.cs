/*
 * Tests GuiController against the real file system, with a test window and TestBrowser. Each test
 * feeds front-end messages in through browser.Receive and reads the controller's replies with
 * browser.SentOf. xUnit builds a new instance per test, so each gets its own temp directory, PDF
 * and controller, already told the front end is Ready, and Dispose deletes the directory. Parallel
 * runs are off for the whole assembly, so no two tests use the process-wide MAPI_OUTBOX variable
 * or the shell's fixed pipe at the same time.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CaldaTra.Shell.Tests
{
    public class ControllerTests : IDisposable
    {
        /// <summary>
        /// The window's part: answers the save dialog with the file set here.
        /// </summary>
        private class TestUI : IUIService
        {
            public event EventHandler<WindowClosingEventArgs> WindowClosing;
            /// <summary>
            /// Returned from every save dialog, whatever filter and file name are asked for.
            /// </summary>
            public SaveResult DialogAnswer;
            public bool Closed;

            public void Initialize() { }
            public SaveResult OpenSaveDialog(string filter, string defaultFileName) => DialogAnswer;
            public void CloseWindow() => Closed = true;

            /// <summary>
            /// Raises WindowClosing as the window would, and returns the arguments so the test can
            /// read whether the handler cancelled.
            /// </summary>
            public WindowClosingEventArgs Close(bool userInitiated)
            {
                var args = new WindowClosingEventArgs { UserInitiated = userInitiated };
                WindowClosing?.Invoke(this, args);
                return args;
            }
        }

        private readonly string dir = Path.Combine(Path.GetTempPath(), "caldatra-" + Guid.NewGuid().ToString("N"));
        private readonly string pdf;
        private readonly TestUI ui = new TestUI();
        private readonly TestBrowser browser = new TestBrowser();
        private readonly GuiController controller;

        public ControllerTests()
        {
            Directory.CreateDirectory(dir);
            pdf = Path.Combine(dir, "doc-" + Guid.NewGuid().ToString("N") + ".pdf");
            // The file starts with known text so a test can tell whether the controller wrote it.
            File.WriteAllText(pdf, "%PDF-1.4 original");
            controller = new GuiController(pdf, Program.DefaultPort, new Services(new SystemIOFileService(), ui, browser));
            // The front end reports it is ready before any test message.
            browser.Receive(Constants.Ready);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static string Data(string text) => Constants.PdfDataPrefix + Convert.ToBase64String(Encoding.ASCII.GetBytes(text));

        /// <summary>
        /// Case one: the front end saved earlier and answers the exit question with empty data, so
        /// the file keeps the saved text. Case two: nothing was saved, and the answer itself
        /// carries the data to write.
        /// </summary>
        [Theory]
        [InlineData("%PDF saved", "")]
        [InlineData(null, "%PDF on exit")]
        public void SaveAndSaveOnExit_WriteTheOpenFile(string saved, string savedOnExit)
        {
            if (saved != null)
                browser.Receive(Constants.Save, "", Data(saved));

            // Closing asks the front end first; its answer saves what it hands back and closes.
            Assert.True(ui.Close(false).Cancel);
            // The question sent for a close the user did not start carries DisallowCancel.
            Assert.Equal(Constants.DisallowCancel, browser.SentOf(Constants.SaveOnExit)[0].GetProperty("data").GetString());
            browser.Receive(Constants.SaveOnExit, "", savedOnExit == "" ? "" : Data(savedOnExit));

            Assert.True(ui.Closed);
            Assert.Equal(saved ?? savedOnExit, File.ReadAllText(pdf));
        }

        [Theory]
        [InlineData(Constants.SaveAs)]
        [InlineData(Constants.Flatten)]
        public void SaveAsAndFlatten_WriteTheFileChosenInTheDialog(string request)
        {
            string chosen = Path.Combine(dir, "copy.pdf");
            // Cancelling the dialog writes nothing and sends SaveCancelled once.
            ui.DialogAnswer = new SaveResult { DialogResult = DialogResult.Cancel };
            browser.Receive(request, "doc.pdf", Data("%PDF copy"));
            Assert.False(File.Exists(chosen));
            Assert.Single(browser.SentOf(Constants.SaveCancelled));

            ui.DialogAnswer = new SaveResult { DialogResult = DialogResult.OK, FileName = chosen };
            browser.Receive(request, "doc.pdf", Data("%PDF copy"));

            Assert.Equal("%PDF copy", File.ReadAllText(chosen));
            // Still one SaveCancelled: the accepted dialog adds none.
            Assert.Single(browser.SentOf(Constants.SaveCancelled));
        }

        [Fact]
        public void Email_LeavesTheMessageWithTheSavedCopyInTheOutbox_AndTellsTheFrontEnd()
        {
            // The attachment copy lands in the temp directory under the open file's name and is
            // deleted in finally.
            string copy = Path.Combine(Path.GetTempPath(), Path.GetFileName(pdf));
            // Points the outbox into this test's directory; it is cleared in finally because the
            // variable is process-wide.
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", Path.Combine(dir, "outbox"));
            try
            {
                browser.Receive(Constants.Email, "doc.pdf", Data("%PDF mailed"));

                // The Simple MAPI stand-in (stubs/mapi) keeps the message in its outbox.
                string message = Assert.Single(Directory.GetDirectories(Path.Combine(dir, "outbox")));
                Assert.Equal("%PDF mailed", File.ReadAllText(Path.Combine(message, Path.GetFileName(pdf))));
                Assert.Contains("Attachment: " + Path.GetFileName(pdf), File.ReadAllText(Path.Combine(message, "message.txt")));
                Assert.Single(browser.SentOf(Constants.EmailClientClosed));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
                File.Delete(copy);
            }
        }
    }
}
