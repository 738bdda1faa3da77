using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace weldaVo.Work.ADFS.Tests
{
    /// <summary>
    /// Starts the server stand-in (stubs/WeldaVoServer, built-in user JSMITH/secret) on a free
    /// loopback port.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly Process _server;

        public string Url { get; }

        public ServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;

            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string config = baseDir.Contains(Path.DirectorySeparatorChar + "Release" + Path.DirectorySeparatorChar) ? "Release" : "Debug";
            string root = baseDir;
            while (!Directory.Exists(Path.Combine(root, "stubs", "WeldaVoServer")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string dll = Path.Combine(root, "stubs", "WeldaVoServer", "bin", config, "net10.0", "WeldaVoServer.dll");

            string dotnet = Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet";
            _server = Process.Start(new ProcessStartInfo(dotnet, $"\"{dll}\" --port {port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            _server.ErrorDataReceived += (s, e) => { };
            _server.BeginErrorReadLine();
            string line;
            while ((line = _server.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            if (line == null)
                throw new InvalidOperationException("server stand-in did not start: " + dll);
        }

        public void Dispose()
        {
            try
            {
                _server.Kill();
                _server.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
