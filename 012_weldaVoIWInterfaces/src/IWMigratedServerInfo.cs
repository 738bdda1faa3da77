using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Provide migrated server infomation.
    /// When DMS server is moved to another domain, user which has worksite information in Outlook profile
    /// settings are required to update to new worksite.This interface provide API which retrieve old and
    /// new Server information.
    /// In DMS 9.5, We have to provide way to user to identify from which domain we have to update worksite information,
    /// we have used registry key to provide option for resolving the worksite perferences to new worksite. 
    /// Plugins need to use IWMigratedServerInfo inteface to update worksite settings under Outlook profile settings. 
    /// </summary>
    public interface IWMigratedServerInfo
    {
        /// <summary>
        /// Provide Old Server Url which was migrated to new domain.
        /// </summary>
        string FromServerUrl 
        {
            // Old server address; IsMigratedUrl tests against it.
            get;
        }

        /// <summary>
        /// Provide Old Server Name which was migrated to new domain.
        /// </summary>
        string FromServerName
        {
            // Old server name; IsMigratedName tests against it.
            get;
        }

        /// <summary>
        /// Provide Old Server key under Outlook profile worksite settings
        /// </summary>
        string FromServerXmlKey
        {
            // Old key in the Outlook profile settings; IsMigratedXmlKey tests against it.
            get;
        }

        /// <summary>
        /// Provide New Server URL.
        /// </summary>
        string ToServerUrl
        {
            // New server address that replaces FromServerUrl.
            get;
        }

        /// <summary>
        /// Provide New Server Name.
        /// </summary>
        string ToServerName
        {
            // New server name that replaces FromServerName.
            get;
        }

        /// <summary>
        /// Provide New Server key under Outlook profile worksite settings
        /// </summary>
        string ToServerXmlKey
        {
            // New profile settings key that replaces FromServerXmlKey.
            get;
        }

        /// <summary>
        /// Verifies whether serverUrl is migrated or not
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <returns></returns>
        bool IsMigratedUrl(string serverUrl);

        /// <summary>
        /// Verifies whether serverName is migrated or not
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        bool IsMigratedName(string serverName);

        /// <summary>
        /// Verifies whether serverXmlKey is migrated or not
        /// </summary>
        /// <param name="serverXmlKey"></param>
        /// <returns></returns>
        bool IsMigratedXmlKey(string serverXmlKey);
    }
}
