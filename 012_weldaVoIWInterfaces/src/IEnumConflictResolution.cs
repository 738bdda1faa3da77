/*
 * COM-visible choices for resolving a conflict between document copies. The values 0 to 5 are
 * given explicitly, so reordering the members does not change their numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    [Guid("0C161ABD-29AB-4660-8CE0-C3920518B300")]
    public enum IEnumConflictResolution
    {
        NoConflict = 0,
        CannotDetect = 1,
        AsNewDocument = 2,
        AsNewVersion = 3,
        Discard = 4,
        DecideLater = 5
    }
}
