using System.IO;
using System.IO.Pipes;
using System.Text;
using Newtonsoft.Json;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Sends one message, as a JSON line, to a service listening on a local named pipe.
    /// </summary>
    public static class WIPCClient<T> where T : class
    {
        public static int ConnectTimeoutMilliseconds { get; set; } = 2000;

        /// <summary>
        /// Throws TimeoutException when no service listens on the pipe.
        /// </summary>
        public static void Send(string pipeName, T message)
        {
            using (var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
            {
                pipe.Connect(ConnectTimeoutMilliseconds);
                using (var writer = new StreamWriter(pipe, new UTF8Encoding(false)))
                {
                    writer.WriteLine(JsonConvert.SerializeObject(message));
                    writer.Flush();
                }
            }
        }
    }
}
