/*
 * Gets a refresh token by trying other agents in turn: the one that last succeeded, then a
 * Kerberos agent, then a SAML agent when SAML is supported or a network agent otherwise, each
 * given this agent's host and timeout. The first success becomes LastSucceededAgent and sets the
 * reported login type to that agent's; when all fail, the error of the last agent tried is kept
 * and the type returns to Trusted.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using weldaVo.iwObjects;
using weldaVo.IWInterfaces;

namespace weldaVo.Work.ADFS
{
    internal class WTrustedLoginAgent : WLoginAgentBase
    {
        /// <summary>
        /// Tried first on the next call; cleared when every attempt fails.
        /// </summary>
        protected WLoginAgentBase LastSucceededAgent { get; set; }

        internal WTrustedLoginAgent()
          :base()
        {
            _loginType = CommonLoginTypes.Trusted;
        }

        protected override bool GetRefreshToken(RefreshToken rtoken)
        {
            //  first try previous succeeded agent
            if ((LastSucceededAgent != null) && LastSucceededAgent.GetRefreshToken())
                return true;

            //  try Kerberos
            if (IsLoginTypeSupported(CommonLoginTypes.Kerberos))
            {
                // A new agent is created on every attempt, so delegated agents carry nothing
                // across calls except through LastSucceededAgent.
                WLoginAgentBase kAgent = WLoginAgentFactory.CreateAgent(CommonLoginTypes.Kerberos);
                InitAgent(kAgent);
                if (kAgent.GetRefreshToken())
                {
                    LastSucceededAgent = kAgent;
                    _loginType = CommonLoginTypes.Kerberos;
                    return true;
                }
                else
                {
                    LastErrorCode = kAgent.LastErrorCode;
                    LastError = kAgent.LastError;
                }
            }

            // The network agent runs only when SAML is not supported; a supported SAML agent that
            // fails does not fall back to it.
            if (IsLoginTypeSupported(CommonLoginTypes.Saml))
            {
                WLoginAgentBase samlAgent = WLoginAgentFactory.CreateAgent(CommonLoginTypes.Saml);
                InitAgent(samlAgent);
                if (samlAgent.GetRefreshToken())
                {
                    LastSucceededAgent = samlAgent;
                    _loginType = CommonLoginTypes.Saml;
                    return true;
                }
                else
                {
                    LastErrorCode = samlAgent.LastErrorCode;
                    LastError = samlAgent.LastError;
                }
            }
            else
            {
                WLoginAgentBase nAgent = WLoginAgentFactory.CreateAgent(CommonLoginTypes.Network);
                InitAgent(nAgent);
                if (nAgent.GetRefreshToken())
                {
                    LastSucceededAgent = nAgent;
                    _loginType = CommonLoginTypes.Network;
                    return true;
                }
                else
                {
                    LastErrorCode = nAgent.LastErrorCode;
                    LastError = nAgent.LastError;
                }
            }

            LastSucceededAgent = null;
            _loginType = CommonLoginTypes.Trusted;
            return false;
        }

        protected void InitAgent(WLoginAgentBase agent)
        {
            // Only host and timeout are copied; the silent-login flag and client process name stay
            // at the new agent's defaults.
            agent.HostUri = HostUri;
            agent.TimeOut = TimeOut;
        }
    }
}
