using System;
using Xunit;

namespace weldaVo.Work.ADFS.Tests
{
    /// <summary>
    /// Starts the server stand-in (stubs/WeldaVoServer, built-in user JSMITH/secret) on a free
    /// loopback port.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly WeldaVoServerProcess _server;

        public string Url => _server.Url;

        public ServerFixture()
        {
            _server = new WeldaVoServerProcess(false, false);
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
