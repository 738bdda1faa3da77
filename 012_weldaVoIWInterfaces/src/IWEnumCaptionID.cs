/*
 * COM-visible enum whose only member, iwCaptionNone, is zero.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum IWEnumCaptionID
    {
        iwCaptionNone = 0,
    }
}
