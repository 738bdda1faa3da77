/*
 * COM-visible enum whose single member, iwAttemptNone, equals zero.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum IWEnumAttemptFileOperation
    {
        iwAttemptNone = 0,
    }
}
