/*
 * Pairs a profile attribute ID with a property name and an untyped value for COM callers.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWCustomDocumentProperty
    {
        WSProfileAttributeID AttributeID { get; set; }
        string PropertyName { get; set; }
        object PropertyValue { get; set; }
    }
}
