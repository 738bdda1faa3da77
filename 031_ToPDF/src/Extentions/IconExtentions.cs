/*
 * Converts a GDI+ icon into a WPF ImageSource by way of a temporary GDI bitmap handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ToPDF.Extentions
{
    public static class IconExtentions
    {
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        public static ImageSource ToImageSource(this System.Drawing.Icon icon)
        {
            var bmp = icon.ToBitmap();
            var hBitmap = bmp.GetHbitmap();

            ImageSource wpfBitmap = Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap, IntPtr.Zero, Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());

            // WPF copies the pixels but does not release the handle from GetHbitmap, so it is
            // deleted here to avoid a GDI handle leak; a failed delete throws with the last Win32
            // error.
            if (!DeleteObject(hBitmap))
            {
                throw new System.ComponentModel.Win32Exception();
            }

            return wpfBitmap;
        }
    }
}
