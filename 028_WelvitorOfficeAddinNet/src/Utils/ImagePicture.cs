/*
 * Supplies the picture members Office reads, using an image held in memory. It reports no GDI
 * handle and the bitmap type, and converts the image's pixel size.
 */
using System;
using System.Drawing;
using stdole;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// A picture holding an image, for hosts without OLE pictures: sizes in HIMETRIC as OLE gives them.
    /// </summary>
    public class ImagePicture : StdPicture, IPictureDisp
    {
        private const short PictureTypeBitmap = 1;

        public ImagePicture(Image image)
        {
            Image = image;
        }

        public Image Image { get; private set; }

        public int Handle
        {
            get { return 0; }
        }

        public int hPal { get; set; }

        public short Type
        {
            get { return PictureTypeBitmap; }
        }

        /// <summary>
        /// HIMETRIC is hundredths of a millimetre, or 2540 per inch, so 960 pixels at 96 dpi gives
        /// 25400.
        /// </summary>
        public int Width
        {
            get { return (int)Math.Round(Image.Width * 2540.0 / Image.HorizontalResolution); }
        }

        public int Height
        {
            get { return (int)Math.Round(Image.Height * 2540.0 / Image.VerticalResolution); }
        }

        /// <summary>
        /// Draws the whole image stretched into the target rectangle. The source rectangle and
        /// bounds arguments are ignored.
        /// </summary>
        public void Render(int hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, IntPtr prcWBounds)
        {
            using (Graphics graphics = Graphics.FromHdc(new IntPtr(hdc)))
            {
                graphics.DrawImage(Image, new Rectangle(x, y, cx, cy));
            }
        }
    }
}
