/*
 * Subclass of a document class, tied to the class by ParentId, with its own description, retention
 * days and required profile attributes.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDocumentSubClass
    {
        string Database { get; set; }
        string Description { get; set; }
        string Id { get; set; }
        string ParentId { get; set; }
        int RetainDays { get; set; }
        WSProfileAttributeID[] RequiredFields { get; set; }
    }
}
