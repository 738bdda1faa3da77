using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Enumerate login status error code
    /// </summary>
    [ComVisible(true)]
    public enum IWEnumLoginStatusCode
    {
        /// <summary>
        /// No error
        /// </summary>
        None = 0,

        /// <summary>
        /// Internal error
        /// </summary>
        Error = 1,

        /// <summary>
        /// Silent login not allowed
        /// </summary>
        SilentLoginNotAllowed = 2
    }
}
