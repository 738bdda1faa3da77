/*
 * PowerPoint's options: checkboxes for links, bookmarks and slide frames, and a drop-down of
 * enSlidesLayout names. Each control is bound to SettingsPowerPoint and writes its property back
 * when it changes.
 */
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    public class SettingsGroupPowerPoint : SettingsPaneBase
    {
        public SettingsGroupPowerPoint(SettingsPowerPoint settings)
        {
            Name = "SettingsGroupPowerPoint";
            AddCheckBox(Strings.Office_Settings_Links_CheckBox, settings.ConvertLinks, v => settings.ConvertLinks = v);
            AddCheckBox(Strings.PowerPoint_Settings_AddBookmarks_CheckBox, settings.AddBookmarks, v => settings.AddBookmarks = v);
            AddCheckBox(Strings.PowerPoint_Settings_FrameSlides_CheckBox, settings.FrameSlides, v => settings.FrameSlides = v);
            // The list shows the enum member names as they are, not localized text.
            AddComboBox<enSlidesLayout>(Strings.PowerPoint_Settings_Layout_ComboBox, settings.SlidesLayout, v => settings.SlidesLayout = v);
        }
    }
}
