/*
 * COM-visible enum with one member, iwBrowseObjectTypeAll, equal to zero.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum IWEnumBrowseObjectType
    {
        iwBrowseObjectTypeAll = 0,
    }
}
