using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// list of form server
    /// IM8 Status: AD
    /// </summary>
    //============================================================================
    [ComVisible(true), Guid("3759C757-937F-48D6-89DD-D921F51B49C2")]
    public interface IWFormServerList
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string[] servers
        {
            // Names of the known form servers; current_server should be one of them.
            get;            
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string current_server
        {
            get;
            // Name of the server in use.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool TryGetServerByName(string name, object token, out IWFormServer server);
    }
}
