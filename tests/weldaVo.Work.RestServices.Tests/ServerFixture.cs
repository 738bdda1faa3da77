using System;
using weldaVo.IWInterfaces;
using weldaVo.Work.RestServices;
using Xunit;

namespace weldaVo.Work.RestServices.Tests
{
    /// <summary>
    /// Starts the server stand-in (stubs/WeldaVoServer) with seed.json on a free loopback port.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly WeldaVoServerProcess _server;

        public string Url => _server.Url;

        public ServerFixture()
        {
            _server = new WeldaVoServerProcess(false, true);
        }

        /// <summary>
        /// A connector signed in as the given user, joined as the program joins it: the REST client
        /// wrapped by WRestV2ClientConnector.
        /// </summary>
        public IWRestConnector SignIn(string user, string password)
        {
            Environment.SetEnvironmentVariable("WELDAVO_REST_USER", user);
            Environment.SetEnvironmentVariable("WELDAVO_REST_PASSWORD", password);
            var client = new WeldaVo.Server.Rest.Service.iClientV2();
            client.Initialize(Url, Url, null, null);
            Assert.Equal(0, client.AutoLogin());
            return WRestV2ClientConnector.CreateInstance(client);
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
