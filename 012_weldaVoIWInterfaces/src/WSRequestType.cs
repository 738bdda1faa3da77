/*
 * COM-visible request type enum; its only member, QueryOnly, is zero.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum WSRequestType
    {
        QueryOnly = 0
    }
}
