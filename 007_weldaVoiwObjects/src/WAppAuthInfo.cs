/*
 * Copies the token and the settings domain from a REST app-auth answer into read-only
 * IWAppAuthInfo values; a null answer gives a null Jwt and null Settings.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The token and settings the server issued for an app.
    /// </summary>
    public class WAppAuthInfo : IWAppAuthInfo
    {
        public WAppAuthInfo(WRestAppAuthInfo.AppAuthInfo authInfo)
        {
            Jwt = authInfo?.Jwt;
            // Settings stays null when the answer has no settings block, rather than holding an
            // object with a null Domain.
            Settings = authInfo?.Settings == null ? null : new WAppAuthInfoSettings(authInfo.Settings.AppSettingsDomain);
        }

        public string Jwt { get; }

        public IWAppAuthInfoSettings Settings { get; }

        private class WAppAuthInfoSettings : IWAppAuthInfoSettings
        {
            public WAppAuthInfoSettings(string domain)
            {
                Domain = domain;
            }

            public string Domain { get; }
        }
    }
}
