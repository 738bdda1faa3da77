/*
 * Base for requesters. It holds the session and an HTTP requester that WHostFactory makes for it,
 * and lets subclasses check the token before sending.
 */
using System;
using weldaVo.IWInterfaces;

namespace weldaVo.Work.Tools.Host.Requesters
{
    public abstract class WRequesterBase
    {
        protected WRequesterBase(IWHttpSession session)
        {
            Session = session ?? throw new ArgumentNullException(nameof(session));
            Requester = WHostFactory.CreateHttpRequester(session);
        }

        protected IWHttpSession Session { get; private set; }

        protected IWHttpRequester Requester { get; private set; }

        protected bool IsNullOrExpiredToken()
        {
            // With an expiry of DateTime.MinValue the token never counts as expired, and only a
            // blank token fails.
            return string.IsNullOrWhiteSpace(Session.AuthToken)
                || (Session.AuthTokenExpiry != DateTime.MinValue && Session.AuthTokenExpiry <= DateTime.Now);
        }
    }
}
