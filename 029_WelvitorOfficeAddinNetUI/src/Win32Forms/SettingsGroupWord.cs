/*
 * Word's options: two checkboxes, for link conversion and for heading styles as bookmarks. Each
 * writes its SettingsWord property back as soon as it is ticked or cleared.
 */
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    public class SettingsGroupWord : SettingsPaneBase
    {
        public SettingsGroupWord(SettingsWord settings)
        {
            Name = "SettingsGroupWord";
            AddCheckBox(Strings.Office_Settings_Links_CheckBox, settings.ConvertLinks, v => settings.ConvertLinks = v);
            AddCheckBox(Strings.Word_Settings_HeadingToBookmarks_CheckBox, settings.ConvertHeadingStylesToBookmarks, v => settings.ConvertHeadingStylesToBookmarks = v);
        }
    }
}
