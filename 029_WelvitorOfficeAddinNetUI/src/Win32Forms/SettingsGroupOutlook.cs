/*
 * Outlook's options: checkboxes for links and attachments built through the base helpers, plus a
 * drop-down built by hand for GroupingPDF. Unlike the enum-name drop-downs, this one shows
 * localized texts and maps each text to GroupingPDF by its position in the list.
 */
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    public class SettingsGroupOutlook : SettingsPaneBase
    {
        /// <summary>
        /// Kept as a field so EnableMultupleEmailToOptions can reach it after construction.
        /// </summary>
        private readonly ComboBox emailsTo;

        public SettingsGroupOutlook(SettingsOutlook settings)
        {
            Name = "SettingsGroupOutlook";
            AddCheckBox(Strings.Office_Settings_Links_CheckBox, settings.ConvertLinks, v => settings.ConvertLinks = v);
            AddCheckBox(Strings.Outlook_Settings_Attachments_CheckBox, settings.EmbedAttachments, v => settings.EmbedAttachments = v);
            Panel.Controls.Add(new Label { Text = Strings.Outlook_Settings_EmailsTo_ComboBox, AutoSize = true });
            emailsTo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200, Name = "emailsTo" };
            emailsTo.Items.AddRange(new object[] { Strings.Outlook_Settings_EmailsTo_PDFFiles, Strings.Outlook_Settings_EmailsTo_PDFPackage, Strings.Outlook_Settings_EmailsTo_Portfolio });
            // The item order must follow the numeric values of GroupingPDF: a stored 2 selects the
            // third text. A value outside 0 to 2 makes the SelectedIndex setter throw. The index
            // is set before the handler is attached, so construction writes nothing.
            emailsTo.SelectedIndex = (int)settings.GroupingPDF;
            emailsTo.SelectedIndexChanged += (s, e) => settings.GroupingPDF = (GroupingPDF)emailsTo.SelectedIndex;
            Panel.Controls.Add(emailsTo);
        }

        /// <summary>Grouping only means something when several e-mails are converted.</summary>
        public void EnableMultupleEmailToOptions(bool enabled)
        {
            // Disabling changes neither the selection nor the stored GroupingPDF.
            emailsTo.Enabled = enabled;
        }
    }
}
