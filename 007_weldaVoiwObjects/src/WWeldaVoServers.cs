/*
 * Ordered server collection that ignores null and duplicate servers and finds a server either by
 * index or by URL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The servers the client knows, in the order they were added. A server's id is its URL.
    /// </summary>
    public class WWeldaVoServers : IWWeldaVoServers
    {
        private readonly List<IWWeldaVoServer> _servers = new List<IWWeldaVoServer>();

        public int Count => _servers.Count;

        public IWWeldaVoServer ItemByID(string id)
        {
            return _servers.FirstOrDefault(s => string.Equals((s as WConnector)?.Url?.TrimEnd('/'), id?.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
        }

        public IWWeldaVoServer Item(int index)
        {
            if (index < 0 || index >= _servers.Count)
            {
                throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
            }

            return _servers[index];
        }

        public void Add(IWWeldaVoServer server)
        {
            if (server != null && !_servers.Contains(server))
            {
                _servers.Add(server);
            }
        }

        public void AppendWObjects(IWWeldaVoServers colObjects)
        {
            if (colObjects == null)
            {
                return;
            }

            foreach (IWWeldaVoServer server in colObjects)
            {
                Add(server);
            }
        }

        public void Clear()
        {
            _servers.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy, so calling Add or Clear inside a foreach does not break the loop.
            return _servers.ToList().GetEnumerator();
        }
    }
}
