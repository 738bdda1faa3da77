/*
 * General PDF creation options bound to SettingsCreatePDF and stacked top-down in the base panel;
 * the secure-PDF checkbox is left out for Outlook. Each control writes back on change. Controls
 * passed to AddControl are placed below the built-in ones.
 */
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    /// <summary>
    /// General creation settings; the host adds its own group with AddControl.
    /// </summary>
    public class SettingsPane : SettingsPaneBase
    {
        public SettingsPane(SettingsCreatePDF settings, bool isOutlook)
        {
            Name = "SettingsPane";
            AddCheckBox(Strings.General_Settings_Open_CheckBox, settings.OpenPDFFileAfterCreation, v => settings.OpenPDFFileAfterCreation = v);
            AddCheckBox(Strings.General_Settings_Prompt_CheckBox, settings.PromptForFilename, v => settings.PromptForFilename = v);
            AddCheckBox(Strings.General_Settings_Summary_CheckBox, settings.ConvertDocumentSummary, v => settings.ConvertDocumentSummary = v);
            AddCheckBox(Strings.Creation_PDFA_CheckBox, settings.CreationPDFA, v => settings.CreationPDFA = v);
            AddCheckBox("Tagged PDF", settings.CreationTaggedPDF, v => settings.CreationTaggedPDF = v);
            // For Outlook, CreationSecure has no control here, so it keeps whatever value it
            // already had.
            if (!isOutlook)
                AddCheckBox(Strings.Creation_Secure_CheckBox, settings.CreationSecure, v => settings.CreationSecure = v);
            AddComboBox<PDFTargetFolderType>(Strings.General_Settings_TargetPath_ComboBox, settings.TargetFolderType, v => settings.TargetFolderType = v);
        }

        /// <summary>
        /// The panel flows top-down without wrapping, so an added control goes below the last one
        /// and a tall control makes the pane longer.
        /// </summary>
        public void AddControl(Control control)
        {
            Panel.Controls.Add(control);
        }
    }
}
