/*
 * COM-visible client type enum; its single member Web has value 7.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum WSClientType
    {
        Web = 7
    }
}
