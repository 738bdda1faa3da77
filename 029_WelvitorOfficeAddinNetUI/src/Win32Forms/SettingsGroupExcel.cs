/*
 * Excel's options bound to SettingsExcel: two checkboxes for links and for sheets as bookmarks,
 * and a drop-down of SheetsLayout names. Each control writes its property back when it changes.
 */
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    public class SettingsGroupExcel : SettingsPaneBase
    {
        public SettingsGroupExcel(SettingsExcel settings)
        {
            Name = "SettingsGroupExcel";
            AddCheckBox(Strings.Office_Settings_Links_CheckBox, settings.ConvertLinks, v => settings.ConvertLinks = v);
            AddCheckBox(Strings.Excel_Settings_SheetsToBookmarks_CheckBox, settings.ConvertSheetsToBookmarks, v => settings.ConvertSheetsToBookmarks = v);
            // The drop-down shows the raw SheetsLayout member names and sets PrintingView on each
            // new selection.
            AddComboBox<SheetsLayout>(Strings.Excel_Settings_Include_ComboBox, settings.PrintingView, v => settings.PrintingView = v);
        }
    }
}
