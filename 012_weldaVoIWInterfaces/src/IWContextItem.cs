/*
 * Exposes to COM a named slot holding a value of any type.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWContextItem
    {
        string Name { get; set; }
        object Object { get; set; }
    }
}
