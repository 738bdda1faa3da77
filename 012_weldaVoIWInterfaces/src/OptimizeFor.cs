/*
 * COM-visible output target: Print is zero, OnScreen is one.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum OptimizeFor
    {
        Print = 0,
        OnScreen = 1,
    }
}
