using System;
using System.Windows.Forms;
using Welvitor;

namespace CaldaTra
{
    /// <summary>
    /// CaldaTra.Shell.exe [PDF path] [port of the local page server, 5000 by default]
    /// </summary>
    public static class Program
    {
        public const int DefaultPort = 5000;

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += (sender, e) => Logger.Log(Logger.Level.Error, e.Exception.Message);
            var webviewProvider = new WebviewProvider();
            var form = new MainForm(webviewProvider.WebView);
            Start(args, form, new WebviewService(webviewProvider));
            Application.Run(form);
        }

        /// <summary>
        /// Joins the window, the browser and the pipe to a controller. A path handed through the
        /// pipe is opened on the window's thread.
        /// </summary>
        public static GuiController Start(string[] args, MainForm form, IBrowserService browserService)
        {
            string pathToOpen = args.Length > 0 ? args[0] : "";
            int portNumber = args.Length > 1 && int.TryParse(args[1], out int port) ? port : DefaultPort;

            var controller = new GuiController(pathToOpen, portNumber, new Services(new SystemIOFileService(), form, browserService));

            var pipeServer = new PipeServer();
            pipeServer.MessageReceived += (sender, e) => form.BeginInvoke(new Action(() => controller.Open(e.Message)));
            pipeServer.Start();
            return controller;
        }
    }
}
