/*
 * Holds one workspace search criterion: the attribute to match and the value to match it against.
 */
using System;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    [Serializable]
    [ComVisible(true), Guid("9DB1CF55-71BB-4B35-BBBF-5B1C0D636C98"), ClassInterface(ClassInterfaceType.None)]
    public class WWorkspaceSearchParameter : IWWorkspaceSearchParameter
    {
        public WWorkspaceSearchAttributeID Attribute { get; set; }
        public string Value { get; set; }
    }
}
