/*
 * One workspace search criterion: the attribute to match and its text value.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWWorkspaceSearchParameter
    {
        WWorkspaceSearchAttributeID Attribute { get; set; }
        string Value { get; set; }
    }
}
