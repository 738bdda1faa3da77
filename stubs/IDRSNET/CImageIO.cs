// Stand-in for the iDRS SDK's image loader, through System.Drawing.
using System;
using System.Drawing;

namespace IDRSNET
{
    public class CImageIO : IDisposable
    {
        public CImageIO(CIDRS argIdrs)
        {
        }

        /// <summary>
        /// Loads the image file; the stand-in reads the first page whatever the page argument.
        /// </summary>
        public CImage LoadImage(string strPath, int iPage)
        {
            try
            {
                using (var objLoaded = new Bitmap(strPath))
                    return new CImage(new Bitmap(objLoaded));
            }
            catch (Exception e) when (!(e is CIDRSException))
            {
                throw new CIDRSException(2, "Cannot load image " + strPath + ": " + e.Message);
            }
        }

        public void Dispose()
        {
        }
    }
}
