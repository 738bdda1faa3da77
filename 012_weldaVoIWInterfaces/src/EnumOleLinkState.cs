/*
 * COM-visible link states numbered 0 to 4, with Unknown as the default 0.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum EnumOleLinkState
    {
        Unknown = 0,
        Normal,
        AccessDenied,
        SyncOnDrive,
        SyncRequired
    }
}
