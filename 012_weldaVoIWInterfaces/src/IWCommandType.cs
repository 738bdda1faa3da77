/*
 * COM-visible enum sorting commands into none, built in or custom.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum IWCommandType
    {
        iwCommandTypeNone = 0,
        iwCommandTypeBuiltIn = 1,
        iwCommandTypeCustom = 2,
    }
}
