using System;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// What the server's web application offers, judged by its version (asked once while online
    /// and kept for offline use).
    /// </summary>
    public class WServerCompatibilityChecker : IWServerCompatibilityChecker
    {
        private readonly WWeldaVoServer _server;
        private Version _webAppVersion;

        public static Func<WWeldaVoServer, IWServerCompatibilityChecker> CreateInstance { get; set; } = server => new WServerCompatibilityChecker(server);

        public WServerCompatibilityChecker(WWeldaVoServer server)
        {
            _server = server;
        }

        public Version WebAppVersion => _webAppVersion ??= _server?.RestAgency?.SettingAgent?.GetWebAppVersion();

        public string WebUrlPrefix => "work";

        public bool IsCapabilityAvailable(EnumCapability capability)
        {
            return WebAppVersion != null;
        }

        public bool IsCapabilityAvailableOffline(EnumCapability capability)
        {
            return _webAppVersion != null;
        }
    }
}
