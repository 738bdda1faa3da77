/*
 * Serves as the process entry point and the command-line front end for the WebSocket server. Main
 * declines to start a second instance and moves the working directory next to the executable. It
 * then builds a Server from the arguments and keeps the thread alive. Server turns --pdf and
 * --xfa-port into an XfaMessageServer and guards Start and Stop with a flag, so each takes effect
 * once per cycle.
 */
using System;
using System.CommandLine;
using System.Diagnostics;
using System.Reflection;

namespace CaldaTra
{
    internal static class Program {
        private static void Main(string[] args) {
            // Counts processes by this executable's name without ".exe". The current process is
            // one of them, so a count above one means another copy is already running.
            if (Process.GetProcessesByName(
                    Process.GetCurrentProcess().MainModule.ModuleName.Replace(".exe", "")).Length > 1) {
                // This app exits if it's already running.
                return;
            }

            // Makes relative paths, such as a relative --pdf argument later read from disk,
            // resolve against the executable's folder instead of the launch folder.
            System.IO.Directory.SetCurrentDirectory(
                System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            var server = new Server(args);

            try {
                server.Start();
                // The endless loop keeps Main from returning. The finally block stops the server
                // only if the loop is left by an exception.
                while (true) {
                    System.Threading.Thread.Sleep(1000);
                }
            } finally {
                server?.Stop();
            }
        }
    }

    public class Server
    {
        private readonly XfaMessageServer messageServer;
        private bool startSequenceTriggered = false;
        public bool IsRunning() { return  messageServer.IsRunning(); }
        public bool IsStopped() { return !messageServer.IsRunning(); }

        public Server(string[] args)
        {
            var rootCommand = new RootCommand("");

            var pdfOption = new Option<string>("--pdf", () => { return ""; }, "PDF file to open");
            var portOption = new Option<string>("--xfa-port", () => { return "8081"; }, "Port number for XFA API");

            rootCommand.Add(pdfOption);
            rootCommand.Add(portOption);

            int xfaPortNumber = 8081;
            string pdfPath = "";
            // The handler only copies option values into these locals, and Invoke runs it before
            // the XfaMessageServer below is built. A non-numeric port leaves xfaPortNumber at 0,
            // because TryParse writes its out argument even when it fails.
            rootCommand.SetHandler((pdf, xfaPort) =>
            {
                pdfPath = pdf;
                int.TryParse(xfaPort, out xfaPortNumber);
            }, 
            pdfOption, portOption);

            rootCommand.Invoke(args);

            messageServer = new XfaMessageServer(pdfPath, xfaPortNumber);
        }

        public void Start()
        {
            // The flag turns repeated Start calls into no-ops and lets Stop act only after a
            // Start.
            if (!startSequenceTriggered) {
                Logger.Log(Logger.LogLevel.INFO, "Starting Server");
                messageServer.Start();
                startSequenceTriggered = true;
            }
        }

        public void Stop()
        {
            if (startSequenceTriggered) {
                Logger.Log(Logger.LogLevel.INFO, "Stopping Server");
                messageServer.Stop();
                startSequenceTriggered = false;
            }
        }

        public int GetNumMessagesIgnored() {
            return messageServer.NumMessagesIgnored;
        }
    }
}
