/*
 * Listens on a named pipe from a background thread, one client at a time. From each client it
 * reads a single line and raises MessageReceived with it, then closes that connection and creates
 * a new server stream. Start launches the thread. Stop cancels the shared token so a pending wait
 * ends, then joins the thread and disposes the token source.
 */
using System.IO.Pipes;
using System.Threading;
using System;
using Welvitor;

namespace CaldaTra
{
    public class PipeServer
    {
        private readonly Thread thread;

        public event System.EventHandler<PipeEventArgs> MessageReceived;

        private async void PipeServerThreadFunc(CancellationToken token, string pipe_name)
        {
            while (!token.IsCancellationRequested)
            {
                // A fresh stream per iteration, because only one server instance is allowed and
                // the previous one is disposed at the end of the loop.
                var stream = new NamedPipeServerStream(
                    pipe_name,
                    PipeDirection.InOut,
                    maxNumberOfServerInstances: 1);

                Logger.Log(Logger.Level.Info, $"Listening for connections on pipe ({pipe_name})");
                try
                {
                    // Cancelling the token from Stop ends this wait with
                    // OperationCanceledException, which leaves the loop.
                    await stream.WaitForConnectionAsync(token);
                }
                catch (OperationCanceledException)
                {
                    stream.Dispose();
                    break;
                }

                var reader = new System.IO.StreamReader(stream);

                // Only the first line is used. It is null when the client disconnects without
                // writing, and then no event is raised.
                string line = reader.ReadLine();
                if (line != null)
                {
                    Logger.Log(Logger.Level.Info, $"Received message on pipe ({pipe_name})");
                    MessageReceived?.Invoke(this, new PipeEventArgs { Message = line });
                }

                Logger.Log(Logger.Level.Info, $"Closing pipe ({pipe_name})");
                stream.Close();
                stream.Dispose();
            }

            Logger.Log(Logger.Level.Info, $"Server pipe ({pipe_name}) thread finishing");
        }

        private CancellationTokenSource cts = new CancellationTokenSource();
        
        public PipeServer(string pipe_name = "caldatra-pipe")
        {
            // IsBackground keeps this thread from holding the process open at exit.
            thread = new Thread(() => PipeServerThreadFunc(cts.Token, pipe_name))
            {
                IsBackground = true
            };
        }

        public void Start()
        {
            Logger.Log(Logger.Level.Info, $"Starting pipe server");
            thread.Start();
        }

        public void Stop()
        {
            Logger.Log(Logger.Level.Info, $"Stopping pipe server");
            cts.Cancel();
            thread.Join();
            cts.Dispose();
        }

        public class PipeEventArgs : EventArgs
        {
            public string Message { get; set; }
        }
    }
}
