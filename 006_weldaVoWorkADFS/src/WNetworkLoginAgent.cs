/*
 * Plugs network sign-in into the explicit-login base class by fixing the login type, offering the
 * current Windows account as default user id, and passing the credentials to FromNetworkLogin.
 */
using System;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Signs in a domain user with domain\user and password: PUT session/network-login.
    /// </summary>
    internal class WNetworkLoginAgent : WExplicitLoginAgentBase
    {
        internal WNetworkLoginAgent()
          : base()
        {
            _loginType = CommonLoginTypes.Network;
        }

        protected override string DefaultUserId
        {
            // Domain D and user U give D\U; without a domain only U is offered.
            get { return string.IsNullOrEmpty(Environment.UserDomainName) ? Environment.UserName : Environment.UserDomainName + "\\" + Environment.UserName; }
        }

        protected override bool Login(RefreshToken rtoken, string userId, string password)
        {
            return rtoken.FromNetworkLogin(userId, password);
        }
    }
}
