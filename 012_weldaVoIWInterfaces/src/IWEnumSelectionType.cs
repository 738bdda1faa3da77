using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Enumerate the selection types in a window.
    /// </summary>
    //============================================================================
    [ComVisible(true)]
    public enum IWEnumSelectionType
    {
        /// <summary>
        /// None selection.
        /// </summary>
        iwNone = 0,

        /// <summary>
        /// Single selection.
        /// </summary>
        iwSingle = 1,

        /// <summary>
        /// Multiple selection.
        /// </summary>
        iwMultiple = 2,
    }
}
