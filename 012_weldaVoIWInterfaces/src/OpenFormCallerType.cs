/*
 * COM-visible enum of form callers; only Default, zero, is declared.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum OpenFormCallerType
    {
        Default = 0,
    }
}
