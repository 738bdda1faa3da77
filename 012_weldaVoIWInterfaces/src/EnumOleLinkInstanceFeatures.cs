/*
 * Bit flags for the features a link instance supports; values combine with bitwise OR.
 */
using System;

namespace weldaVo.IWInterfaces
{
    [Flags]
    public enum EnumOleLinkInstanceFeatures
    {
        None = 0,
        GoToContent = 1,
        ChangeSource = 2,
        /// <summary>
        /// All is 3, the OR of both bits, so a combined value is tested with a mask or HasFlag
        /// rather than by equality.
        /// </summary>
        All = GoToContent | ChangeSource,
    }
}
