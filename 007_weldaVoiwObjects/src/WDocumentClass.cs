/*
 * Data holder for a document class: database, id, retention days, required profile fields, and
 * whether a subclass must be chosen.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WDocumentClass : IWDocumentClass
    {
        public string Database { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public bool RequiredSubClass { get; set; }
        public int RetainDays { get; set; }
        public WSProfileAttributeID[] RequiredFields { get; set; }
    }
}
