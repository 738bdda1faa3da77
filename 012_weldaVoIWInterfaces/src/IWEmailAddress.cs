/*
 * Display name and address of one email party, for COM.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWEmailAddress
    {
        string Name { get; set; }
        string Address { get; set; }
    }
}
