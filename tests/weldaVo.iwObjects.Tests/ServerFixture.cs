using System;
using System.Net;
using System.Net.Security;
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
        private readonly WeldaVoServerProcess _server;

        public string Url => _server.Url;

        public ServerFixture()
        {
            _server = new WeldaVoServerProcess(true, true);

            // The client code only talks https; the test trusts exactly the certificate the
            // stand-in made for itself.
            string thumbprint = _server.StartLine.Substring(_server.StartLine.LastIndexOf(' ') + 1);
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
            _server.Dispose();
        }
    }
}
