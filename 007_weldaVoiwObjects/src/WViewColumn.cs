/*
 * One view column: the profile attribute it shows and its width.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WViewColumn : IWViewColumn
    {
        public WViewColumn(WSProfileAttributeID id, int width)
        {
            ID = id;
            Width = width;
        }

        public WSProfileAttributeID ID { get; set; }

        public int Width { get; set; }
    }
}
