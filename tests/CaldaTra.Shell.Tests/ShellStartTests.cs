/*
 * Starts one real shell for the whole class on its own STA thread running the Windows Forms
 * message loop, and tests it through TestBrowser and the named pipe caldatra-pipe. ShellFixture
 * hands any start failure back to the test thread and sends Ready from the window thread. On
 * Dispose it answers the exit question so the loop can end. Calls into the form go through
 * OnWindowThread, which runs them on the window thread and waits, and the pipe test retries each
 * send until the shell takes the line.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CaldaTra.Shell.Tests
{
    /// <summary>
    /// One shell for the class, started as Program.Main does on a window thread, since the pipe name is fixed.
    /// </summary>
    public class ShellFixture : IDisposable
    {
        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "caldatra-start-" + Guid.NewGuid().ToString("N"));
        public string Pdf => Path.Combine(Dir, "form.pdf");
        public const string PdfText = "%PDF-1.4 start";
        public TestBrowser Browser { get; } = new TestBrowser();
        public MainForm Form { get; private set; }
        /// <summary>
        /// The thread that owns the form and its message loop.
        /// </summary>
        private readonly Thread uiThread;

        public ShellFixture()
        {
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Pdf, PdfText);
            // Set once Start has returned or thrown, before the message loop begins.
            var started = new ManualResetEventSlim();
            Exception failure = null;
            uiThread = new Thread(() =>
            {
                // The test host swallows exceptions on other threads, so a failed start is handed back.
                try
                {
                    Form = new MainForm(new Panel());
                    Program.Start(new[] { Pdf }, Form, Browser);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    started.Set();
                }
                // The loop runs only after a successful start and blocks this thread until the
                // form closes.
                if (failure == null)
                    Application.Run(Form);
            });
            // Windows Forms needs a single-threaded apartment; as a background thread it does not
            // keep the test process alive.
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            if (!started.Wait(Timeout))
                throw new TimeoutException("The window thread did not start the shell.");
            if (failure != null)
                throw new InvalidOperationException("The shell did not start: " + failure.Message, failure);
            // The page has loaded: the front end says it is ready.
            OnWindowThread(() => Browser.Receive(Constants.Ready));
        }

        public static readonly TimeSpan Timeout = TimeSpan.FromMinutes(1);

        public void OnWindowThread(Action action)
        {
            // BeginInvoke queues the action on the window thread; EndInvoke rethrows on the test
            // thread anything the action threw.
            var call = Form.BeginInvoke(action);
            if (!call.AsyncWaitHandle.WaitOne(Timeout))
                throw new TimeoutException("The window thread did not run the call.");
            Form.EndInvoke(call);
        }

        public void Dispose()
        {
            // The front end answers the close question with nothing to save.
            OnWindowThread(() => Browser.Receive(Constants.SaveOnExit));
            // Waits up to the timeout for the window thread to finish before the directory is
            // deleted.
            uiThread.Join(Timeout);
            Directory.Delete(Dir, true);
        }
    }

    public class ShellStartTests : IClassFixture<ShellFixture>
    {
        private readonly ShellFixture shell;

        public ShellStartTests(ShellFixture shell)
        {
            this.shell = shell;
        }

        /// <summary>
        /// Polls every 50 milliseconds until the condition holds or a minute passes; it never fails
        /// by itself, and the asserts after it do.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < ShellFixture.Timeout)
                Thread.Sleep(50);
        }

        /// <summary>
        /// False when the client reached the pipe the shell was closing and was reset before its line was read.
        /// </summary>
        private static bool Send(string path)
        {
            using (var client = new NamedPipeClientStream(".", "caldatra-pipe", PipeDirection.InOut))
            {
                // Connect sits outside the try, so its TimeoutException after a minute is not
                // turned into a retry.
                client.Connect((int)ShellFixture.Timeout.TotalMilliseconds);
                try
                {
                    var writer = new StreamWriter(client);
                    writer.WriteLine(path);
                    writer.Flush();
                    // The shell closes its end once it has taken the line: the read ends without a byte.
                    if (!client.ReadAsync(new byte[1], 0, 1).Wait(ShellFixture.Timeout))
                        throw new TimeoutException("The shell did not close the pipe.");
                    return true;
                }
                catch (Exception e) when (e is IOException || e.InnerException is IOException)
                {
                    return false;
                }
            }
        }

        [Fact]
        public void Start_WindowOpens_AndTheReadyFrontEndGetsThePdf()
        {
            Assert.True(shell.Form.Visible);
            // Sent[0], the first message the shell sent, must be Open with the file name and the
            // contents as a data URL; opens from the pipe test only add messages after it.
            var open = shell.Browser.Sent[0];
            Assert.Equal(Constants.Open, open.GetProperty("response").GetString());
            Assert.Equal("form.pdf", open.GetProperty("name").GetString());
            Assert.Equal(Constants.PdfDataPrefix + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(ShellFixture.PdfText)), open.GetProperty("data").GetString());
        }

        [Fact]
        public void Pipe_OpensAPdf_AndRefusesEmptyMissingAndOtherFiles()
        {
            string text = Path.Combine(shell.Dir, "notes.txt");
            File.WriteAllText(text, "not a pdf");
            string piped = Path.Combine(shell.Dir, "piped.pdf");
            File.WriteAllText(piped, "%PDF-1.4 piped");

            // Empty, missing and non-PDF paths go first and piped.pdf last; each send is retried
            // until taken, for at most a minute.
            foreach (string path in new[] { "", Path.Combine(shell.Dir, "missing.pdf"), text, piped })
            {
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!Send(path))
                    Assert.True(watch.Elapsed < ShellFixture.Timeout, "The shell did not take " + path);
            }
            // Each earlier line was taken before piped.pdf was sent, and none of them may have
            // produced an Open.
            WaitFor(() => shell.Browser.SentOf(Constants.Open).Exists(m => m.GetProperty("name").GetString() == "piped.pdf"));

            var names = shell.Browser.SentOf(Constants.Open).ConvertAll(m => m.GetProperty("name").GetString());
            Assert.Contains("piped.pdf", names);
            Assert.DoesNotContain("", names);
            Assert.DoesNotContain("missing.pdf", names);
            Assert.DoesNotContain("notes.txt", names);
        }
    }
}
