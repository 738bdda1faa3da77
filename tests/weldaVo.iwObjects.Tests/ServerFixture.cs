using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using weldaVo.IWInterfaces;
using weldaVo.Work.RestServices;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    /// <summary>
    /// Starts the server stand-in (stubs/WeldaVoServer) with seed.json on a free loopback port,
    /// over https with its own self-signed certificate.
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
            Url = "https://127.0.0.1:" + port;

            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string config = baseDir.Contains(Path.DirectorySeparatorChar + "Release" + Path.DirectorySeparatorChar) ? "Release" : "Debug";
            string root = baseDir;
            while (!Directory.Exists(Path.Combine(root, "stubs", "WeldaVoServer")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string dll = Path.Combine(root, "stubs", "WeldaVoServer", "bin", config, "net10.0", "WeldaVoServer.dll");

            string dotnet = Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet";
            _server = Process.Start(new ProcessStartInfo(dotnet, $"\"{dll}\" --https --port {port} --seed \"{Path.Combine(baseDir, "seed.json")}\"")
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

            // The client code only talks https; the test trusts exactly the certificate the
            // stand-in made for itself.
            string thumbprint = line.Substring(line.LastIndexOf(' ') + 1);
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                errors == SslPolicyErrors.None || string.Equals(certificate?.GetCertHashString(), thumbprint, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A connector signed in as the user, joined as WRestAgency joins it: the REST client
        /// wrapped by WRestV2ClientConnector.
        /// </summary>
        public IWRestAgency SignIn(string user, string password)
        {
            return WRestAgency.CreateInstance(Client(user, password));
        }

        /// <summary>
        /// The REST client (IMANRestClient stand-in) signed in as the user.
        /// </summary>
        public IiClientV2 Client(string user, string password)
        {
            Environment.SetEnvironmentVariable("WELDAVO_REST_USER", user);
            Environment.SetEnvironmentVariable("WELDAVO_REST_PASSWORD", password);
            var client = new WeldaVo.Server.Rest.Service.iClientV2();
            client.Initialize(Url, Url, null, null);
            Assert.Equal(0, client.AutoLogin());
            return client;
        }

        public string RestEndpoint => Url + "/work/api/v2/customers/1";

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
}
