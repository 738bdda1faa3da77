/*
 * A user entry that can also stand for a group, with an enabled flag.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWTrustee : IWUser
    {
        bool IsGroup { get; set; }
        bool Enabled { get; set; }
    }
}
