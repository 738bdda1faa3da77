/*
 * Holds one grid column: a profile attribute ID and its name, set at construction and changeable
 * afterwards.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class CWGridViewField : IWGridViewField
    {
        public CWGridViewField(WSProfileAttributeID id, string name)
        {
            ID = id;
            Name = name;
        }

        public WSProfileAttributeID ID { get; set; }
        public string Name { get; set; }
    }
}
