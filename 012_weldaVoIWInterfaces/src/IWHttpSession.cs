using System;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    public interface IWHttpSession
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string AuthToken
        {
            get;
            // Settable, so a renewed token can replace the old one on the same session.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        DateTime AuthTokenExpiry
        {
            get;
            // Expiry time of AuthToken, compared with now before a request to tell when to renew.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string RestBaseUri
        {
            // Base URI for REST calls on this session.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Domain
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string UserId
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Url
        {
            get;
        }
    }
}
