using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Enum Merge Selection.
    /// </summary>
    //============================================================================
    [ComVisible(true)]
    public enum IWEnumMMSelection
    {

        /// <summary>
        /// Unknown Option
        /// </summary>
        iwMMUnknown         = 0,
        /// <summary>
        /// Main Document
        /// </summary>
        iwMMMainDoc         = 1,
        /// <summary>
        /// Data Source
        /// </summary>
        iwMMDataSource      = 2,
        /// <summary>
        /// Header Source
        /// </summary>
        iwMMHeaderSource    = 3,
    }
};
