/*
 * COM-visible callback status: zero means continue, one means cancel.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum IWEnumCallbackStatusType
    {
        iwCallbackStatusContinue = 0,
        iwCallbackStatusCancel = 1,
    }
}
