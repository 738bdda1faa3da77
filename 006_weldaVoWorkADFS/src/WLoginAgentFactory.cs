namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Creates the login agent of a login type. A combination of types (Auto, Trusted, …) gets the
    /// trusted agent, which tries Kerberos, SAML or network sign-in in turn; OAuth2 with a
    /// registered client gets the OAuth2 agent.
    /// </summary>
    internal static class WLoginAgentFactory
    {
        internal static WLoginAgentBase CreateAgent(CommonLoginTypes loginType)
        {
            return CreateAgentWithIDs(loginType, null, null);
        }

        internal static WLoginAgentBase CreateAgentWithIDs(CommonLoginTypes loginType, string registeredClientID, string registeredExtensionID)
        {
            switch (loginType)
            {
                case CommonLoginTypes.Virtual:
                case CommonLoginTypes.Explicit:
                    return new WVirtualLoginAgent();
                case CommonLoginTypes.Network:
                    return new WNetworkLoginAgent();
                case CommonLoginTypes.Kerberos:
                    return new WKerberosLoginAgent();
                case CommonLoginTypes.Saml:
                    return new WSamlLoginAgent();
                case CommonLoginTypes.OAuth2:
                    return new WOAuth2LoginAgent(registeredClientID, registeredExtensionID);
                default:
                    return new WTrustedLoginAgent();
            }
        }

        /// <summary>
        /// As CreateAgentWithIDs, but a type that includes OAuth2 picks OAuth2 whenever the caller
        /// is a registered client.
        /// </summary>
        internal static WLoginAgentBase CreateAutoAgentWithIDs(CommonLoginTypes loginType, string registeredClientID, string registeredExtensionID)
        {
            if ((loginType & CommonLoginTypes.OAuth2) != 0 && !string.IsNullOrEmpty(registeredClientID))
                return new WOAuth2LoginAgent(registeredClientID, registeredExtensionID);
            return CreateAgentWithIDs(loginType, registeredClientID, registeredExtensionID);
        }
    }
}
