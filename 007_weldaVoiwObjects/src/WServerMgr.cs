using System;
using System.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Process-wide list of the servers the client works with, the preferred one among them, and
    /// the options in force.
    /// </summary>
    public class WServerMgr
    {
        private static readonly Lazy<WServerMgr> _instance = new Lazy<WServerMgr>(() => new WServerMgr());

        public static WServerMgr Instance => _instance.Value;

        public static WServerMgr InstanceEx => _instance.Value;

        public IWWeldaVoServers AllServers { get; } = new WWeldaVoServers();

        private IWWeldaVoServer _preferredServer;

        /// <summary>
        /// The first server added becomes the preferred one unless another is set.
        /// </summary>
        public IWWeldaVoServer PreferredServer
        {
            get => _preferredServer ?? (AllServers.Count > 0 ? AllServers.Item(0) : null);
            set
            {
                _preferredServer = value;
                AllServers.Add(value);
            }
        }

        public IWOptions Options { get; set; }

        public IWWeldaVoServer GetServerByUrl(string url)
        {
            return string.IsNullOrEmpty(url) ? null : AllServers.ItemByID(url);
        }

        public IWWeldaVoServer GetServerByServerName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            return AllServers.Cast<IWWeldaVoServer>().FirstOrDefault(s =>
                string.Equals(s.Display_name, name, StringComparison.OrdinalIgnoreCase) ||
                (Uri.TryCreate((s as WConnector)?.Url, UriKind.Absolute, out Uri uri) && string.Equals(uri.Host, name, StringComparison.OrdinalIgnoreCase)));
        }

        public IWWeldaVoServer GetServerByToken(object token)
        {
            return token == null ? null : AllServers.Cast<IWWeldaVoServer>().FirstOrDefault(s => Equals((s as WConnector)?.Token, token));
        }

        /// <summary>
        /// The server named by the object, else the preferred server.
        /// </summary>
        public IWWeldaVoServer GetServer(IWObject wObj)
        {
            return (wObj != null ? GetServerByServerName(wObj.ServerName) : null) ?? PreferredServer;
        }

        public IWWeldaVoServer GetServerByKnownObjects(object docObjects)
        {
            return GetServer(docObjects as IWObject);
        }
    }
}
