using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Enumerate login type
    /// </summary>
    //============================================================================
    [ComVisible(true)]
    public enum IWEnumLoginType
    {
        ///<summary>
        ///unknown
        ///</summary>
        unknown = 0,

        ///<summary>
        ///network
        ///</summary>
        network = 1,

        ///<summary>
        ///SAML
        ///</summary>
        SAML = 2,

        ///<summary>
        ///kerberos
        ///</summary>
        kerberos = 3,

        ///<summary>
        ///worksite
        ///</summary>
        worksite = 4,

        ///<summary>
        ///oauth2
        ///</summary>  
        oauth2 = 5,
        IWNoAuthentication = unknown,
        IWIntegrated = network,
        IWADFS = SAML,
        IWOauth2 = oauth2
    }
}
