/*
 * Excel's options add to the shared ones. By default sheets become bookmarks, and PrintingView
 * starts at ActiveSheets.
 */
using Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    public class SettingsExcel : SettingsCreatePDF
    {
        public SettingsExcel(ISettingsStorage storage) : base(storage)
        {
            ConvertSheetsToBookmarks = true;
            PrintingView = SheetsLayout.ActiveSheets;
        }

        public bool ConvertSheetsToBookmarks { get; set; }

        public SheetsLayout PrintingView { get; set; }
    }
}
