using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true), Guid("D239509C-92CB-4C86-8383-5FFF913FA29D")]
    public interface IWFormServer
    {   
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Url
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Token
        {
            get;
            // Auth token sent to the form server; settable, so a refreshed token can be stored.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string LoginUserId
        {
            get;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string CustomerId
        {
            // Read-only customer id of this form server.
            get;
        }
    }
}
