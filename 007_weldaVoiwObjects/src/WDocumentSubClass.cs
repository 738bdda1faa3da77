/*
 * Data holder for a document subclass: database, id, parent class id, retention days and the
 * profile fields it requires.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WDocumentSubClass : IWDocumentSubClass
    {
        public string Database { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public string ParentId { get; set; }
        public int RetainDays { get; set; }
        public WSProfileAttributeID[] RequiredFields { get; set; }
    }
}
