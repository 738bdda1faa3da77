// Stand-in for the iDRS SDK's colour.
namespace IDRSNET
{
    public class CIDRSColor
    {
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }

        public CIDRSColor(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }
    }
}
