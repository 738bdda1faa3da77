/*
 * Memberless COM-visible interface; implementing it requires no members at all.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWWorkspaceSearchView
    {
    }
}
