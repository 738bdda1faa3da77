using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using stdole;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// Images embedded in this assembly, and their conversion to the OLE picture Office takes.
    /// </summary>
    public static class ImageUtilities
    {
        /// <summary>Reads the bitmap resource ".UIResources.Ribbon.name.png" (relative to the assembly's name).</summary>
        public static Bitmap ReadBitmap(string relativeName)
        {
            var assembly = typeof(ImageUtilities).Assembly;
            Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + relativeName);
            if (stream == null)
                throw new FileNotFoundException("Resource not found: " + relativeName);
            using (stream)
            {
                return new Bitmap(stream);
            }
        }

        /// <summary>
        /// The OLE picture of an image; where OLE is missing (Mono) a picture that holds the image.
        /// </summary>
        public static IPictureDisp ImageToPictureDisp(Image image)
        {
            try
            {
                return PictureConverter.ToPictureDisp(image);
            }
            catch (NotImplementedException)
            {
                return new ImagePicture(image);
            }
        }

        private class PictureConverter : AxHost
        {
            private PictureConverter() : base(string.Empty)
            {
            }

            public static IPictureDisp ToPictureDisp(Image image)
            {
                return (IPictureDisp)GetIPictureDispFromPicture(image);
            }
        }
    }
}
