// Stand-in for the iDRS SDK's skew correction: the stand-in engine leaves the image as it is.
namespace IDRSNET
{
    public class CDeskew
    {
        public CDeskew(CIDRS argIdrs)
        {
        }

        public void Deskew(CImage argImage)
        {
        }
    }
}
