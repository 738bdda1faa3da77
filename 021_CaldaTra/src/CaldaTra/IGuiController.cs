/*
 * Declares the service contracts the GUI controller is built on, plus the controller's own
 * surface. The browser service starts a page on a local port and posts messages that are generated
 * on demand. The file service opens files that keep one document's bytes. The UI service shows
 * save dialogs and reports window closing.
 */
using Microsoft.Web.WebView2.WinForms;
using CaldaTra;
using System.Windows.Forms;

namespace CaldaTra
{
    public interface IBrowserService
    {
        public event System.EventHandler<MessageReceivedEventArgs> MessageReceived;
        public System.Threading.Tasks.Task Initialize(int portNumber);
        public bool IsInitialized { get; }
        /// <summary>
        /// In WebviewService the generator runs inside Invoke on the control's thread, so work done
        /// in it, such as opening a file, happens at send time.
        /// </summary>
        public void SendMessage(System.Func<string> messageGenerator);
    }

    public interface IFileService
    {
        public interface IFile
        {
            public string Path { get; }
            /// <summary>
            /// The string form strips a leading "data:application/pdf;base64," before decoding, in
            /// SystemIOFileService.
            /// </summary>
            public void Save(string base64data);
            public void Save(byte[] data);
            /// <summary>
            /// Reads the whole stream once and caches it; a later Save replaces the cache.
            /// </summary>
            public byte[] Data();
            public void Close();
        }

        public IFile Open(string path);
        public void SaveAs(string base64data, string path);
        public void SaveAs(byte[] data, string path);
        public bool Exists(string path);
    }

    public interface IUIService
    {
        /// <summary>
        /// A handler can set Cancel to keep the window open, as GuiController does to ask the front
        /// end about saving.
        /// </summary>
        public event System.EventHandler<WindowClosingEventArgs> WindowClosing;
        public SaveResult OpenSaveDialog(string filter, string defaultFileName);
        public void CloseWindow();
        public void Initialize();
    }
}

public interface IGuiController
{
    SaveResult SaveAs(string messageData);
    void Save(string messageData);
    string PathToOpen { get; }
    bool Open(string path);
    void OpenInProAndCloseClient(string path);
    void SendMessageToFrontEnd(string response, string name, string data);
    void ForceClose();

    void OpenInEmailClient(byte[] data);
}
