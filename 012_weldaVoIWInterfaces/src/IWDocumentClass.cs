/*
 * COM view of a document class in a database: id, description, retention days, whether a subclass
 * is required, and which profile attributes must be filled.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDocumentClass
    {
        string Database { get; set; }
        string Description { get; set; }
        string Id { get; set; }
        bool RequiredSubClass { get; set; }
        int RetainDays { get; set; }
        WSProfileAttributeID[] RequiredFields { get; set; }
    }
}
