/*
 * COM-visible custom attribute with a name, description, enabled flag and WCustomAttributType, and
 * a Parent of the same interface that links attributes into a hierarchy.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWCustomAttribute
    {
        string Name { get; set; }
        string Description { get; set; }
        bool Enabled { get; set; }
        WCustomAttributType WSType { get; set; }
        IWCustomAttribute Parent { get; set; }
    }
}
