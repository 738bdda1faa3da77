// Stand-in for the iDRS SDK's perspective correction: the corners found are the image's own,
// so the correction leaves the image as it is.
using System;
using System.Drawing;

namespace IDRSNET
{
    public class CPerspective : IDisposable
    {
        public CPerspective(CIDRS argIdrs)
        {
        }

        public CPerspectiveCorners DetectDocumentCorners(CImage argImage)
        {
            return new CPerspectiveCorners
            {
                TopLeft = new Point(0, 0),
                TopRight = new Point(argImage.Width - 1, 0),
                BottomRight = new Point(argImage.Width - 1, argImage.Height - 1),
                BottomLeft = new Point(0, argImage.Height - 1)
            };
        }

        public void CorrectPerspective(CImage argImage, CPerspectiveCorners argCorners)
        {
        }

        public void Dispose()
        {
        }
    }
}
