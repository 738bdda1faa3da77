/*
 * Enumerable set of workspace search criteria: Add builds and returns a parameter from an
 * attribute and value, Clear empties the set, and Contains tests for an attribute.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWWorkspaceSearchParameters : System.Collections.IEnumerable
    {
        IWWorkspaceSearchParameter Add(WWorkspaceSearchAttributeID AttributeToAdd, string ValueToAdd);
        void Clear();
        bool Contains(WWorkspaceSearchAttributeID AttributeToTestFor);
    }
}
