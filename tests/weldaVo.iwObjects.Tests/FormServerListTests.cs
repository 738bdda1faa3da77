/*
 * Checks that the server list form shows every server the WServerMgr singleton holds and
 * preselects the one whose URL matches the given path. Dispose empties the singleton again because
 * it outlives the test.
 */
using System;
using weldaVo.iwObjects;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    [Collection("process state")]
    public class FormServerListTests : IDisposable
    {
        public void Dispose()
        {
            WServerMgr.Instance.AllServers.Clear();
            WServerMgr.Instance.PreferredServer = null;
            WServerMgr.Instance.AllServers.Clear();
        }

        [Fact]
        public void ListsKnownServers_AndPicksTheOneOfThePath()
        {
            var first = new WWeldaVoServer("test") { Url = "http://127.0.0.1:9/" };
            var second = new WWeldaVoServer("test") { Url = "http://localhost:9/" };
            WServerMgr.Instance.AllServers.Add(first);
            WServerMgr.Instance.AllServers.Add(second);

            var list = new WFormServerList("http://localhost:9/");

            Assert.Equal(new[] { first.Display_name, second.Display_name }, list.servers);
            Assert.Equal(second.Display_name, list.current_server);
            // Setting a name that isn't in the list throws instead of being accepted.
            Assert.Throws<InvalidOperationException>(() => list.current_server = "unknown");
        }
    }
}
