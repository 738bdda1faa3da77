/*
 * Binds how the PDF opens, its page layout, zoom and start page, to SettingsCreatePDF. Each
 * control writes back immediately when it changes.
 */
using Welvitor.OfficeAddin.Net.Common.PDFSettings;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    /// <summary>
    /// How the PDF opens: page layout, zoom and first page.
    /// </summary>
    public class ViewPane : SettingsPaneBase
    {
        public ViewPane(SettingsCreatePDF settings)
        {
            Name = "ViewPane";
            AddComboBox<PageView>("Page layout:", settings.DocumentLayout, v => settings.DocumentLayout = v);
            AddComboBox<PageZoom>("Zoom:", settings.DocumentZoom, v => settings.DocumentZoom = v);
            // The box accepts 0 to 100000. A larger stored value shows as 100000 but is kept until
            // the box is edited.
            AddNumber("Open at page:", settings.OpenPageNumber, 100000, v => settings.OpenPageNumber = v);
        }
    }
}
