/*
 * Holds one custom document property as three plain settable values: an attribute ID, a name and
 * an untyped value. The constructor sets nothing.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WCustomDocumentProperty : IWCustomDocumentProperty
    {
        public WSProfileAttributeID AttributeID
        {
            get;
            set;
        }

        public string PropertyName
        {
            get;
            set;
        }

        public object PropertyValue
        {
            get;
            set;
        }
        public WCustomDocumentProperty()
        {

        }
    }
}
