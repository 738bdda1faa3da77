/*
 * Lists COM-visible capabilities, numbered from 0 in declaration order.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum EnumCapability
    {
        ReuseWebForms,
        HealthChecking,
        ResetBrowser,
    }
}
