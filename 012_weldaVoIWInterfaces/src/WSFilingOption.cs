/*
 * COM-visible enum with one filing option, UseInConjunctionWithDefaults, at zero.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum WSFilingOption
    {
        UseInConjunctionWithDefaults = 0
    }
}
