using System;
using System.Net;
using System.Reflection;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Settings every web request of the client shares: the system proxy, the user agent and the
    /// per-user switches under KEY_CLIENT.
    /// </summary>
    public static class imWebRequest
    {
        /// <summary>
        /// Non-zero: flush the DNS service point and retry more often (value DNSFlushAndManyRetries).
        /// </summary>
        public static int DNSFlushAndManyRetries
        {
            get { return RegistryHandler.GetDWORDValue(WConstants.RegKey.KEY_CLIENT, WConstants.RegKey.VALUE_DNS_FLUSH_AND_MANY_RETRIES, 0); }
        }

        /// <summary>
        /// Non-zero: uploads are built in memory (value HighMemoryHttpUpload).
        /// </summary>
        public static int HighMemoryHttpUpload
        {
            get { return RegistryHandler.GetDWORDValue(WConstants.RegKey.KEY_CLIENT, WConstants.RegKey.VALUE_HIGH_MEMORY_HTTP_UPLOAD, 0); }
        }

        /// <summary>
        /// The proxy set for the system; it signs in with the user's own credentials when the value
        /// UseDefaultCredentialsForAuthenticatedProxy is non-zero.
        /// </summary>
        public static IWebProxy GetSystemWebProxy()
        {
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            if (RegistryHandler.GetDWORDValue(WConstants.RegKey.KEY_CLIENT, WConstants.RegKey.VALUE_DEFAULT_NETWORK_CREDENTIALS, 0) != 0)
                proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            return proxy;
        }

        public static string GetUserAgentInfo()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string version = assembly.GetName().Version.ToString();
            return $"weldaVoWork/{version} ({Environment.OSVersion.VersionString}; {IWorkRuntimeInformation.ProcessArchitecture}; .NET CLR {Environment.Version})";
        }
    }
}
