/*
 * Offers a fixed set of host sessions to the picker and form layers, which select and look up
 * sessions by server URL. Matching ignores case and trailing slashes. TryGetServerByName turns a
 * matched session into a WPickerSession, and when the session is an IWHostSession2 it also uses
 * that session's REST host, web prefix and customer id.
 */
using System;
using System.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// The sessions a picker may switch between; the form side knows them by their server URL.
    /// </summary>
    public class WPickerServerList : IWPickerServerList, IWFormServerList
    {
        public WPickerServerList(IWHostSession[] sessions)
        {
            Sessions = sessions ?? throw new ArgumentNullException(nameof(sessions));
            // The first session becomes current; an empty array leaves the current session null.
            CurrentSession = sessions.FirstOrDefault();
        }

        public IWHostSession[] Sessions { get; private set; }

        public IWHostSession CurrentSession { get; set; }

        public string[] servers
        {
            get { return Sessions.Select(s => s.Url).ToArray(); }
        }

        public string current_server
        {
            get { return CurrentSession?.Url; }
            // An unknown URL leaves the current session unchanged instead of clearing it.
            set { CurrentSession = Find(value) ?? CurrentSession; }
        }

        public bool TryGetServerByName(string name, object token, out IWFormServer server)
        {
            server = null;
            var session = Find(name);
            if (session == null)
                return false;

            var session2 = session as IWHostSession2;
            // An IWHostSession2 gives its REST host URL, other sessions their plain URL. A token
            // passed in by the caller wins over the session's own token.
            server = new WPickerSession {
                Url = session2 != null ? session2.RestHostUrl : session.Url,
                Token = token?.ToString() ?? session.AuthToken,
                WebUrlPrefix = session2?.WebUrlPrefix,
                LoginUserId = session.UserId,
                CustomerId = session2?.CustomerId
            };
            return true;
        }

        private IWHostSession Find(string url)
        {
            return Sessions.FirstOrDefault(s => string.Equals(s.Url?.TrimEnd('/'), url?.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
        }
    }
}
