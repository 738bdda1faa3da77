/*
 * Describes the running client: the application, client and server versions, the Windows version,
 * user, domain, machine and device, and the product and customer details.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWClientEnvironment
    {
        string ApplicationName { get; }
        
        /// <summary>
        /// Similar to 3.1.3.xxx
        /// </summary>
        string ApplicationVersion { get; }

        string ClientName { get; }

        /// <summary>
        /// Similar to 3.1.3.xxx
        /// </summary>
        string ClientVersion { get; }

        string WindowsVersion { get; }

        string WindowsUserName { get; }

        string WindowsUserDomainName { get; }

        string WindowsMachineName { get; }

        string DeviceName { get; }

        string ProductName { get; }

        string CustomerId { get; }

        string CustomerType { get; }

        /// <summary>
        /// Similar to 10.0.1
        /// </summary>
        string ServerVersion { get; }

        /// <summary>
        /// Both methods return an IWClientEnvironment, so calls can be chained: one adds server
        /// details from a URL and JSON API data, the other replaces the application details using a
        /// process name.
        /// </summary>
        IWClientEnvironment AddServerDetails(string url, string jsonApiData);
        IWClientEnvironment ReplaceApplicationDetails(string procName);

    }
}
