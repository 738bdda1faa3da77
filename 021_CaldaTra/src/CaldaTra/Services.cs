using System;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Windows.Forms;
using System.IO;
using Welvitor;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Win32;
using Win32Mapi;
using TorlaRa;
using System.Diagnostics;
using System.Drawing.Printing;

namespace CaldaTra
{
    /// <summary>
    /// Handlers set Cancel to keep the window open. When UserInitiated is false, the front end is
    /// told it may not cancel the close.
    /// </summary>
    public class WindowClosingEventArgs : EventArgs
    {
        public bool Cancel = false;
        public bool UserInitiated = false;
    }

    /// <summary>
    /// Event data for a received message
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(string message) { Message = message; }
        public string Message { get; private set; }
    }
    /// <summary>
    /// Aggregate class of all service classes
    /// </summary>
    /// <remarks>
    /// This class is used as a constructor for <see cref="GuiController"/> because
    /// it has a lot of service dependencies. We want the constructor not to be
    /// cluttered with all of these, therefore we just pass the class that wraps
    /// all of the services. It also makes it easier to add a new service - to
    /// add one, you just add it as a property to this class and its constructor.
    /// </remarks>
    public class Services
    {
        public IFileService FileService { get; }
        public IUIService UIService { get; }
        public IBrowserService BrowserService { get; }
        public Services(IFileService fileService,
                        IUIService uiService,
                        IBrowserService browserService)
        {
            FileService = fileService;
            UIService = uiService;
            BrowserService = browserService;
        }
    }

    /// <summary>
    /// File service based on system file dialog and system.io.file read/write
    /// </summary>
    /// <remarks>
    /// Have in mind that most of the methods can throw exceptions - the caller 
    /// calling these methods should handle that
    /// </remarks>
    public class SystemIOFileService : IFileService
    {
        /// <summary>
        /// Holds the file open with FileShare.None until Close, so no other writer or reader can
        /// open it meanwhile. The data field caches the bytes last read or written.
        /// </summary>
        private class SystemIOFile : IFileService.IFile
        {
            public string Path { get; private set; }

            private FileStream stream = null;
            private byte[] data = null;
            public SystemIOFile(string path)
            {
                Path = path;
                stream = File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }

            public void Save(string base64data)
            {
                Save(FromBase64ToBytes(base64data));
            }

            public void Save(byte[] data)
            {
                Save(stream, data);
            }

            private void Save(FileStream stream, byte[] data)
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("File is closed");
                }

                stream.Seek(0, SeekOrigin.Begin);
                // Truncates before writing, so a shorter document leaves no tail of the old one. A
                // 10,000-byte file saved with 8,000 bytes ends up at 8,000 bytes.
                stream.SetLength(data.Length);
                stream.Write(data, 0, data.Length);

                // Keeps the cache in step with disk so Data returns the saved bytes without
                // rereading.
                this.data = data;
            }

            public byte[] Data()
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("File is closed");
                }

                // The file is read only once. Later calls return the cached or last saved bytes.
                if (data == null)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);
                }

                return data;
            }

            /// <summary>
            /// After Close, Save and Data throw InvalidOperationException.
            /// </summary>
            public void Close()
            {
                stream.Close();
                stream = null;
                data = null;
            }
        }

        private static byte[] FromBase64ToBytes(string base64data)
        {
            // Strips the data-URL prefix the front end adds (the same text as
            // Constants.PdfDataPrefix). Input without the prefix is decoded as is.
            string b64 = base64data.Replace("data:application/pdf;base64,", "");
            return Convert.FromBase64String(b64);
        }

        public IFileService.IFile Open(string path)
        {
            return new SystemIOFile(path);
        }

        public void SaveAs(string base64data, string path)
        {
            SaveAs(FromBase64ToBytes(base64data), path);
        }

        public void SaveAs(byte[] data, string path)
        {
            // Creates or overwrites the file directly. This fails for a path currently held open
            // by a SystemIOFile, so saving onto the open document must go through IFile.Save.
            File.WriteAllBytes(path, data);
        }

        public bool Exists(string path)
        {
            return File.Exists(path);
        }
    }

    /// <summary>
    /// Provides an instance of a Webview2 control
    /// </summary>
    /// <remarks>
    /// Without this provider, if we were to pass just the control to the WebViewService
    /// constructor, then we would have to initialize it before the service even exists.
    /// This causes a problem with the order of initialization in the main method,
    /// because GuiController needs to be initialized after the Webview service.
    /// There *might* be a way to reorder initialization order, but this was a
    /// cleaner solution for now.
    /// </remarks>
    public class WebviewProvider
    {
        // We have to make this field lazily initialized, because if it is instantiated before
        // the the first message is delivered via call to invoke, then the first message
        // will be delivered much *much* slower (at least in my testing it was 4 seconds
        // instead of ~0.4 s)
        private WebView2 webView = null;
        public WebView2 WebView 
        {
            get
            {
                if (webView == null)
                {
                    webView = new WebView2();
                }

                return webView;
            }
        }
    }

    /// <summary>
    /// Manages a Webview2 instance and provides Webview*-specific functionality
    /// </summary>
    /// <remarks>
    /// Class is specific for a Webview2 control and asserts that <see cref="WebviewProvider"/>
    /// always uses a Webview2 instance. If we wanted to use another control, we would need
    /// to change this class, which would mean writing a new class that implements the 
    /// <see cref="IBrowserService"/> interface. It also means that if we wanted to dispose
    /// the control, all supporting events and methods should be disposed right here,
    /// so construction and destruction are not too coupled.
    /// </remarks>
    public class WebviewService : IBrowserService
    {
        public event System.EventHandler<MessageReceivedEventArgs> MessageReceived;

        private WebviewProvider webViewProvider;
        private bool initialized = false;
        public WebviewService(WebviewProvider webViewProvider)
        {
            this.webViewProvider = webViewProvider;
        }

        /// <summary>
        /// The generator runs inside Invoke on the control's UI thread, and the caller blocks until
        /// it has run. CoreWebView2 is null until Initialize has completed.
        /// </summary>
        public void SendMessage(Func<string> generateMessage)
        {
            WebView2 webView = webViewProvider.WebView;
            webView.Invoke(new System.Action(() =>
            {
                webView.CoreWebView2.PostWebMessageAsJson(generateMessage());
            }));
        }

        private void CoreWebView2_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            Logger.Log(Logger.Level.Info, "Navigation starting: " + e.Uri);
        }
        private void WebView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            initialized = true;
            Logger.Log(Logger.Level.Info, "Webview initialized");
        }

        private void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            Logger.Log(Logger.Level.Info, $"Navigation completed - http status: {e.HttpStatusCode}");
        }

        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            // If reading the message throws, the handlers still run, with an empty string.
            var json = "";
            try
            {
                // WebMessageAsJson() sometimes has System.ArgumentException thrown while executing.
                // "An invalid parameter was passed to a service or function."
                // It seems that throwing an exception quickly results in the control not being able to receive more files
                json = e.WebMessageAsJson;
            }
            catch (ArgumentException ae)
            {
                Logger.Log(Logger.Level.Error, ae.Message);
            }

            // Send message to main thread, so that anything that is required in the event handlers is guranteed to be initialized
            SynchronizationContext.Current.Post(_ =>
            {
                MessageReceived?.Invoke(this, new MessageReceivedEventArgs(json));
            }, null);
        }

        // This method will only return when Initialization is completed
        // During this method we can subscribe to the event
        public async Task Initialize(int portNumber)
        {
            WebView2 webView = webViewProvider.WebView;
            // Subscribed before EnsureCoreWebView2Async so the completion sets initialized.
            webView.CoreWebView2InitializationCompleted += WebView_CoreWebView2InitializationCompleted;

            var dataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var userDataFolder = dataPath + @"\Welvitor\CaldaTra";
            var env = await CoreWebView2Environment.CreateAsync(userDataFolder: userDataFolder);

            await webView.EnsureCoreWebView2Async(env);
            // Webview2 has already been initialized, so we can subscribe to all of the events
            webView.CoreWebView2.WebMessageReceived           += CoreWebView2_WebMessageReceived;
            webView.CoreWebView2.NavigationStarting           += CoreWebView2_NavigationStarting;
            webView.CoreWebView2.NavigationCompleted          += CoreWebView2_NavigationCompleted;

            webView.CoreWebView2.Settings.AreDevToolsEnabled = false;
            webView.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            webView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;

            // The page is served by a separate local server on this port.
            webView.CoreWebView2.Navigate($"http://localhost:{portNumber}");
        }

        public bool IsInitialized { get { return initialized; } }
    }

    public class GuiController : IGuiController
    {
        /// <summary>
        /// Serialized with lowercase names, for example
        /// {"response":"open","name":"a.pdf","data":"data:application/pdf;base64,..."}.
        /// </summary>
        private struct MessageToFrontEnd
        {
            [JsonPropertyName("response")]
            public string Response { get; set; }

            [JsonPropertyName("name")]
            public string Name { get; set; }

            [JsonPropertyName("data")]
            public string Data { get; set; }
        }

        private Services services;
        public string PathToOpen { get; private set; }

        Mutex closeMutex = new Mutex();
        private bool verifyClose = true;

        MessageHandler messageHandler = null;

        IFileService.IFile file = null;

        public GuiController(string pathToOpen, int portNumber, Services services)
        {
            PathToOpen = pathToOpen;
            this.services = services;
            messageHandler = new MessageHandler(this);

            services.UIService.Initialize();
            // Not awaited, so the constructor returns before the browser is ready. Open checks
            // IsInitialized for this reason.
            services.BrowserService.Initialize(portNumber);

            services.UIService.WindowClosing += OnWindowClosing;
            services.BrowserService.MessageReceived += (sender, e) => messageHandler.HandleMessage(e.Message);
        }

        /// <summary>
        /// Requires a prior successful Open message, because file stays null until that message is
        /// generated.
        /// </summary>
        public void Save(string messageData)
        {
            file.Save(messageData);
        }

        public SaveResult SaveAs(string messageData)
        {
            // The suggested file name comes from PathToOpen.
            var res = services.UIService.OpenSaveDialog(Constants.PdfFilter, Path.GetFileName(PathToOpen));
            if (res.DialogResult == DialogResult.OK)
            {
                // Exact, case-sensitive string comparison. For the open document the write goes
                // through the held handle, because FileService.SaveAs cannot write a file locked
                // with FileShare.None.
                if (res.FileName == file.Path)
                {
                    file.Save(messageData);
                }
                else
                {
                    services.FileService.SaveAs(messageData, res.FileName);
                }
            }

            return res;
        }

        /// <summary>
        /// Opens path, the one given at start or one handed through the pipe, which then becomes
        /// PathToOpen.
        /// </summary>
        public bool Open(string path)
        {
            if (!services.BrowserService.IsInitialized)
            {
                MetricsTool.RecordMetricsEvent("XFADocumentOpened", MetricsTool.MetricsStatus.error);
                Logger.Log(Logger.Level.Error, "Trying to open file while webview2 is still initializing");
                return false;
            }
            else if (string.IsNullOrEmpty(path))
            {
                MetricsTool.RecordMetricsEvent("XFADocumentOpened", MetricsTool.MetricsStatus.error);
                Logger.Log(Logger.Level.Error, "Trying to open an empty path");
                return false;
            }
            else if (!services.FileService.Exists(path))
            {
                MetricsTool.RecordMetricsEvent("XFADocumentOpened", MetricsTool.MetricsStatus.error);
                Logger.Log(Logger.Level.Error, "Trying to open a file that doesn't exist");
                return false;
            }
            else if (!string.Equals(Path.GetExtension(path), ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                MetricsTool.RecordMetricsEvent("XFADocumentOpened", MetricsTool.MetricsStatus.error);
                Logger.Log(Logger.Level.Error, "Trying to open file which isn't a PDF");
                return false;
            }

            PathToOpen = path;
            services.BrowserService.SendMessage(() => {
                // The file is opened inside the generator, on the UI thread at send time, and file
                // is assigned only there. A document still held from an earlier Open is released
                // first.
                file?.Close();
                file = null;
                file = services.FileService.Open(path);
                // Base64 grows by 4/3. A 3,000,000-byte PDF becomes 4,000,000 characters plus the
                // 28-character prefix.
                var encodedData = "data:application/pdf;base64," + Convert.ToBase64String(file.Data());

                var data = new MessageToFrontEnd
                {
                    Response = Constants.Open,
                    Name = Path.GetFileName(path),
                    Data = encodedData
                };
                var json = JsonSerializer.Serialize(data);
                Logger.Log(Logger.Level.Info, $"Sending open message to Front-End");
                return json;
            });

            // Success is recorded once the message has been delivered to the page. Whether it
            // rendered is not known here.
            MetricsTool.RecordMetricsEvent("XFADocumentOpened", MetricsTool.MetricsStatus.success);

            return true;
        }

        public void OpenInProAndCloseClient(string path)
        {
            // Check if Welvitor Pro.exe is running
            var processes = Process.GetProcessesByName("WelvitorPDF");

            // If process is running
            if (processes.Length == 1)
            {
                var process = processes[0];

                // Open path with Welvitor Pro.exe
                var pathToNitropro = process.MainModule.FileName;
                var newWelvitorPro = new Process();
                newWelvitorPro.StartInfo.UseShellExecute = true;
                newWelvitorPro.StartInfo.FileName = pathToNitropro;
                // Quoted so paths containing spaces arrive as one argument.
                newWelvitorPro.StartInfo.Arguments = "\"" + path + "\"";
                newWelvitorPro.Start();

                // Close client
                CloseClient();
            }
        }

        private void CloseClient()
        {
            // Releases the file lock before the window closes, if a file was opened.
            file?.Close();
            services.UIService.CloseWindow();
        }

        public void SendMessageToFrontEnd(string response, string name, string data)
        {
            services.BrowserService.SendMessage(() =>
            {
                var message = new MessageToFrontEnd
                {
                    Response = response,
                    Name = name,
                    Data = data
                };
                var json = JsonSerializer.Serialize(message);
                return json;
            }); 
        }

        public void ForceClose()
        {
            // Cleared so the next OnWindowClosing lets the window close instead of asking the
            // front end again.
            verifyClose = false;
            CloseClient();
        }

        public void OpenInEmailClient(byte[] data)
        {
            var fileName = Path.GetFileName(PathToOpen);
            // Written to the temp folder under the document's own name, overwriting any file of
            // that name there.
            var savePath = Path.Combine(Path.GetTempPath(), fileName);
            services.FileService.SaveAs(data, savePath);

            SimpleMapi mapi = new SimpleMapi();
            mapi.Attach(savePath);
            mapi.Send("", "", true);
        }


        /// <summary>
        /// While verifyClose is true, every close is cancelled and the front end is asked whether
        /// to save. It is expected to answer in a way that leads to ForceClose.
        /// </summary>
        private void OnWindowClosing(object sender, WindowClosingEventArgs e)
        {
            closeMutex.WaitOne();
            if (verifyClose)
            {
                SendMessageToFrontEnd("saveonexit", "", e.UserInitiated ? "" : "disallowcancel");
                Logger.Log(Logger.Level.Info, "Asking frontend to verify if document needs to be saved");
                e.Cancel = true;
            }
            closeMutex.ReleaseMutex();
        }
    }
}
