// Stand-in for the iDRS SDK's image: a System.Drawing bitmap.
using System;
using System.Drawing;

namespace IDRSNET
{
    public class CImage : IDisposable
    {
        internal Bitmap Bitmap { get; set; }

        internal CImage(Bitmap objBitmap)
        {
            Bitmap = objBitmap;
        }

        public int Width => Bitmap.Width;

        public int Height => Bitmap.Height;

        public void Dispose()
        {
            Bitmap?.Dispose();
            Bitmap = null;
        }
    }
}
