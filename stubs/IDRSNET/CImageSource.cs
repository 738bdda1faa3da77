// Stand-in for the iDRS SDK's image source estimation: the stand-in cannot tell the source.
using System;

namespace IDRSNET
{
    public class CImageSource : IDisposable
    {
        public CImageSource(CIDRS argIdrs)
        {
        }

        public ImageSource EstimateSourceType(CImage argImage)
        {
            return ImageSource.isUnknown;
        }

        public void Dispose()
        {
        }
    }
}
