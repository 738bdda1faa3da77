using System;
using Xunit;

namespace weldaVo.Work.Tools.Host.Tests
{
    /// <summary>
    /// Starts the server stand-in (stubs/WeldaVoServer) with seed.json on a free loopback port; the
    /// OAuth2 sessions sign in as JSMITH.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly WeldaVoServerProcess _server;

        public string Url => _server.Url;

        public ServerFixture()
        {
            _server = new WeldaVoServerProcess(false, true);

            Environment.SetEnvironmentVariable("WELDAVO_REST_USER", "JSMITH");
            Environment.SetEnvironmentVariable("WELDAVO_REST_PASSWORD", "secret");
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
