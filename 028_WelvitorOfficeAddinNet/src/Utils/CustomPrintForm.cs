/*
 * Each public method opens the named printer and makes one AddForm or DeleteForm call. It closes
 * the handle in a finally block and returns false if the printer cannot be opened or the spooler
 * call fails.
 */
using System;
using System.Runtime.InteropServices;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// Adds and removes paper forms of a Windows printer (sizes in millimetres), so a document's custom
    /// page sizes print as they are.
    /// </summary>
    public static class CustomPrintForm
    {
        /// <summary>
        /// Follows the Win32 FORM_INFO_1 layout: flags, a Unicode name pointer, the paper size,
        /// then an imageable-area rectangle.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct FormInfo1
        {
            public int Flags;
            public string Name;
            public int Width;
            public int Height;
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string printerName, out IntPtr printer, IntPtr defaults);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printer);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool AddForm(IntPtr printer, int level, ref FormInfo1 form);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool DeleteForm(IntPtr printer, string formName);

        public static bool AddCustomPaperSize(string printerName, string formName, float widthMm, float heightMm)
        {
            IntPtr printer;
            // On failure no handle is held, so the method returns without reaching ClosePrinter.
            if (!OpenPrinter(printerName, out printer, IntPtr.Zero))
                return false;
            try
            {
                // Spooler sizes are in thousandths of a millimetre, so 210 x 297 mm becomes 210000
                // x 297000. The imageable area spans the whole sheet from (0,0), and fractions
                // below one micrometre are truncated.
                var form = new FormInfo1
                {
                    Name = formName,
                    Width = (int)(widthMm * 1000),
                    Height = (int)(heightMm * 1000),
                    Right = (int)(widthMm * 1000),
                    Bottom = (int)(heightMm * 1000)
                };
                // Level 1 tells the spooler that the structure passed is FormInfo1.
                return AddForm(printer, 1, ref form);
            }
            finally
            {
                ClosePrinter(printer);
            }
        }

        public static bool DeleteCustomForm(string printerName, string formName)
        {
            IntPtr printer;
            if (!OpenPrinter(printerName, out printer, IntPtr.Zero))
                return false;
            try
            {
                return DeleteForm(printer, formName);
            }
            finally
            {
                ClosePrinter(printer);
            }
        }
    }
}
