/*
 * Gathers what the running client reports about itself: this assembly's name and version, the host
 * process name and file version, Windows user and machine details, and the server's version,
 * customer id and library type. The constructor fills in the client and application fields. The
 * server fields stay null until AddServerDetails receives the server's /api reply. Both setters
 * return the same instance, so calls can be chained.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using weldaVo.IWInterfaces;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Client, host application and machine details, with the server details read from the
    /// server's /api answer.
    /// </summary>
    public class WClientEnvironment : IWClientEnvironment
    {
        public WClientEnvironment()
        {
            var assembly = typeof(WClientEnvironment).Assembly;
            ClientName = assembly.GetName().Name;
            ClientVersion = assembly.GetName().Version?.ToString();
            // Starts the application fields from the current process's executable name;
            // ReplaceApplicationDetails can overwrite them later.
            ReplaceApplicationDetails(ProcessInfo.CurrentProcessInfo.ExeName);
        }

        /// <summary>
        /// Servers that don't answer on this machine are taken as production servers.
        /// </summary>
        public static bool IsProductionServer(string url)
        {
            // A null, empty or relative URL is not counted as production.
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                return false;
            }

            return !uri.IsLoopback && !string.Equals(uri.Host, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        public string ApplicationName { get; private set; }

        public string ApplicationVersion { get; private set; }

        public string ClientName { get; }

        public string ClientVersion { get; }

        public string WindowsVersion => Environment.OSVersion.VersionString;

        public string WindowsUserName => Environment.UserName;

        public string WindowsUserDomainName => Environment.UserDomainName;

        public string WindowsMachineName => Environment.MachineName;

        public string DeviceName => Dns.GetHostName();

        public string ProductName { get; private set; }

        public string CustomerId { get; private set; }

        public string CustomerType { get; private set; }

        public string ServerVersion { get; private set; }

        public IWClientEnvironment AddServerDetails(string url, string jsonApiData)
        {
            // ProductName is set to the URL even when jsonApiData is empty.
            ProductName = url;
            if (!string.IsNullOrEmpty(jsonApiData))
            {
                // Each step tolerates a missing part: a reply without data, user or libraries
                // leaves the matching field null, and only the first library's type is kept. An
                // empty reply keeps the values from an earlier call.
                var data = WRestJsonConvert.FromJsonString<JsonApiOutput>(jsonApiData)?.Data;
                ServerVersion = data?.ServerVersion;
                CustomerId = data?.User?.CustomerId;
                CustomerType = data?.Work?.Libraries?.FirstOrDefault()?.Type;
            }

            return this;
        }

        public IWClientEnvironment ReplaceApplicationDetails(string procName)
        {
            ApplicationName = procName;
            try
            {
                // Reading MainModule can throw; the catch then uses the entry assembly's version
                // instead, which is null when there is no entry assembly.
                ApplicationVersion = Process.GetCurrentProcess().MainModule?.FileVersionInfo.FileVersion;
            }
            catch
            {
                ApplicationVersion = Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
            }

            return this;
        }
    }
}
