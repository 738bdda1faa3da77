// Stand-in for the iDRS SDK's skew correction: the image is straightened by ImageMagick's convert
// (Debian's imagemagick): -deskew measures the text lines' angle and -rotate turns the image back.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

namespace IDRSNET
{
    public class CDeskew
    {
        public CDeskew(CIDRS argIdrs)
        {
        }

        public void Deskew(CImage argImage)
        {
            string strInput = Path.Combine(Path.GetTempPath(), "idrs-" + Guid.NewGuid().ToString("N") + ".png");
            string strOutput = Path.ChangeExtension(strInput, ".deskewed.png");
            try
            {
                argImage.Bitmap.Save(strInput, ImageFormat.Png);
                // -deskew measures only up to atan(1/8), about 7°: it measures the image squeezed to a
                // quarter of its height, whose slope is a quarter of the page's, up to about 26°.
                double dSqueezed = double.Parse(TesseractEngine.Run("convert", "Deskew tool", string.Format(
                    "\"{0}\" -scale 100%x25% -deskew 40% -format %[deskew:angle] info:", strInput)), CultureInfo.InvariantCulture);
                double dAngle = Math.Atan(4 * Math.Tan(dSqueezed * Math.PI / 180)) * 180 / Math.PI;
                TesseractEngine.Run("convert", "Deskew tool", string.Format(CultureInfo.InvariantCulture,
                    "\"{0}\" -background white -rotate {1:0.###} +repage \"{2}\"", strInput, dAngle, strOutput));
                using (var objDeskewed = new Bitmap(strOutput))
                {
                    argImage.Bitmap.Dispose();
                    argImage.Bitmap = new Bitmap(objDeskewed);
                }
            }
            finally
            {
                File.Delete(strInput);
                File.Delete(strOutput);
            }
        }
    }
}
