namespace Welvitor.OfficeAddin.Net.UI.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The localized strings of Strings.resx.
    /// </summary>
    public class Strings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Welvitor.OfficeAddin.Net.UI.Properties.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AddinFriendlyName
        {
            get { return ResourceManager.GetString("AddinFriendlyName", resourceCulture); }
        }

        public static string Button_Advanced
        {
            get { return ResourceManager.GetString("Button_Advanced", resourceCulture); }
        }

        public static string Button_Advanced_Description
        {
            get { return ResourceManager.GetString("Button_Advanced_Description", resourceCulture); }
        }

        public static string Button_AttachFileAsPDF
        {
            get { return ResourceManager.GetString("Button_AttachFileAsPDF", resourceCulture); }
        }

        public static string Button_AttachFileAsPDF_Description
        {
            get { return ResourceManager.GetString("Button_AttachFileAsPDF_Description", resourceCulture); }
        }

        public static string Button_CreatePDF
        {
            get { return ResourceManager.GetString("Button_CreatePDF", resourceCulture); }
        }

        public static string Button_CreatePDFAndEmail
        {
            get { return ResourceManager.GetString("Button_CreatePDFAndEmail", resourceCulture); }
        }

        public static string Button_CreatePDFAndEmail_Description
        {
            get { return ResourceManager.GetString("Button_CreatePDFAndEmail_Description", resourceCulture); }
        }

        public static string Button_CreatePDFFromAttachments
        {
            get { return ResourceManager.GetString("Button_CreatePDFFromAttachments", resourceCulture); }
        }

        public static string Button_CreatePDFFromAttachmentsSelected
        {
            get { return ResourceManager.GetString("Button_CreatePDFFromAttachmentsSelected", resourceCulture); }
        }

        public static string Button_CreatePDFFromEmail
        {
            get { return ResourceManager.GetString("Button_CreatePDFFromEmail", resourceCulture); }
        }

        public static string Button_CreatePDFFromEmailSelected
        {
            get { return ResourceManager.GetString("Button_CreatePDFFromEmailSelected", resourceCulture); }
        }

        public static string Button_CreatePDFFromFolder
        {
            get { return ResourceManager.GetString("Button_CreatePDFFromFolder", resourceCulture); }
        }

        public static string Button_CreatePDFFromFolderSelected
        {
            get { return ResourceManager.GetString("Button_CreatePDFFromFolderSelected", resourceCulture); }
        }

        public static string Button_CreatePDFFromSelectedAttachments
        {
            get { return ResourceManager.GetString("Button_CreatePDFFromSelectedAttachments", resourceCulture); }
        }

        public static string Button_CreatePDFFromTextSelected
        {
            get { return ResourceManager.GetString("Button_CreatePDFFromTextSelected", resourceCulture); }
        }

        public static string Button_CreatePDF_Description
        {
            get { return ResourceManager.GetString("Button_CreatePDF_Description", resourceCulture); }
        }

        public static string Button_CreateSecurePDF
        {
            get { return ResourceManager.GetString("Button_CreateSecurePDF", resourceCulture); }
        }

        public static string Button_SplitButtonCreatePDF
        {
            get { return ResourceManager.GetString("Button_SplitButtonCreatePDF", resourceCulture); }
        }

        public static string Button_SplitButtonCreatePDF_Description
        {
            get { return ResourceManager.GetString("Button_SplitButtonCreatePDF_Description", resourceCulture); }
        }

        public static string Creation_Group
        {
            get { return ResourceManager.GetString("Creation_Group", resourceCulture); }
        }

        public static string Creation_PDFA_CheckBox
        {
            get { return ResourceManager.GetString("Creation_PDFA_CheckBox", resourceCulture); }
        }

        public static string Creation_PDFA_CheckBox_Description
        {
            get { return ResourceManager.GetString("Creation_PDFA_CheckBox_Description", resourceCulture); }
        }

        public static string Creation_Secure_CheckBox
        {
            get { return ResourceManager.GetString("Creation_Secure_CheckBox", resourceCulture); }
        }

        public static string Creation_Secure_CheckBox_Description
        {
            get { return ResourceManager.GetString("Creation_Secure_CheckBox_Description", resourceCulture); }
        }

        public static string Dlg_ChooseFileInOpenFileDialog_Filter
        {
            get { return ResourceManager.GetString("Dlg_ChooseFileInOpenFileDialog_Filter", resourceCulture); }
        }

        public static string Excel_Settings_Group
        {
            get { return ResourceManager.GetString("Excel_Settings_Group", resourceCulture); }
        }

        public static string Excel_Settings_Include_ActiveSheets
        {
            get { return ResourceManager.GetString("Excel_Settings_Include_ActiveSheets", resourceCulture); }
        }

        public static string Excel_Settings_Include_ComboBox
        {
            get { return ResourceManager.GetString("Excel_Settings_Include_ComboBox", resourceCulture); }
        }

        public static string Excel_Settings_Include_ComboBox_Description
        {
            get { return ResourceManager.GetString("Excel_Settings_Include_ComboBox_Description", resourceCulture); }
        }

        public static string Excel_Settings_Include_Selection
        {
            get { return ResourceManager.GetString("Excel_Settings_Include_Selection", resourceCulture); }
        }

        public static string Excel_Settings_Include_Workbook
        {
            get { return ResourceManager.GetString("Excel_Settings_Include_Workbook", resourceCulture); }
        }

        public static string Excel_Settings_SheetsToBookmarks_CheckBox
        {
            get { return ResourceManager.GetString("Excel_Settings_SheetsToBookmarks_CheckBox", resourceCulture); }
        }

        public static string Excel_Settings_SheetsToBookmarks_CheckBox_Description
        {
            get { return ResourceManager.GetString("Excel_Settings_SheetsToBookmarks_CheckBox_Description", resourceCulture); }
        }

        public static string General_Settings_Group
        {
            get { return ResourceManager.GetString("General_Settings_Group", resourceCulture); }
        }

        public static string General_Settings_Open_CheckBox
        {
            get { return ResourceManager.GetString("General_Settings_Open_CheckBox", resourceCulture); }
        }

        public static string General_Settings_Open_CheckBox_Description
        {
            get { return ResourceManager.GetString("General_Settings_Open_CheckBox_Description", resourceCulture); }
        }

        public static string General_Settings_Prompt_CheckBox
        {
            get { return ResourceManager.GetString("General_Settings_Prompt_CheckBox", resourceCulture); }
        }

        public static string General_Settings_Prompt_CheckBox_Description
        {
            get { return ResourceManager.GetString("General_Settings_Prompt_CheckBox_Description", resourceCulture); }
        }

        public static string General_Settings_Summary_CheckBox
        {
            get { return ResourceManager.GetString("General_Settings_Summary_CheckBox", resourceCulture); }
        }

        public static string General_Settings_Summary_CheckBox_Description
        {
            get { return ResourceManager.GetString("General_Settings_Summary_CheckBox_Description", resourceCulture); }
        }

        public static string General_Settings_TargetPath_ComboBox
        {
            get { return ResourceManager.GetString("General_Settings_TargetPath_ComboBox", resourceCulture); }
        }

        public static string General_Settings_TargetPath_ComboBox_Description
        {
            get { return ResourceManager.GetString("General_Settings_TargetPath_ComboBox_Description", resourceCulture); }
        }

        public static string General_Settings_TargetPath_OriginalFileFolder
        {
            get { return ResourceManager.GetString("General_Settings_TargetPath_OriginalFileFolder", resourceCulture); }
        }

        public static string General_Settings_TargetPath_RecentFolder
        {
            get { return ResourceManager.GetString("General_Settings_TargetPath_RecentFolder", resourceCulture); }
        }

        public static string General_Settings_TargetPath_SpecificFolder
        {
            get { return ResourceManager.GetString("General_Settings_TargetPath_SpecificFolder", resourceCulture); }
        }

        public static string General_Settings_TargetPath_SystemFolder
        {
            get { return ResourceManager.GetString("General_Settings_TargetPath_SystemFolder", resourceCulture); }
        }

        public static string Menu_CreatePDF
        {
            get { return ResourceManager.GetString("Menu_CreatePDF", resourceCulture); }
        }

        public static string Menu_CreatePDFAndEmail
        {
            get { return ResourceManager.GetString("Menu_CreatePDFAndEmail", resourceCulture); }
        }

        public static string Menu_CreateSecurePDF
        {
            get { return ResourceManager.GetString("Menu_CreateSecurePDF", resourceCulture); }
        }

        public static string Menu_Settings
        {
            get { return ResourceManager.GetString("Menu_Settings", resourceCulture); }
        }

        public static string Menu_Welvitor
        {
            get { return ResourceManager.GetString("Menu_Welvitor", resourceCulture); }
        }

        public static string Msg_Error_AppendToFileFailed
        {
            get { return ResourceManager.GetString("Msg_Error_AppendToFileFailed", resourceCulture); }
        }

        public static string Msg_Error_Creation_BadData
        {
            get { return ResourceManager.GetString("Msg_Error_Creation_BadData", resourceCulture); }
        }

        public static string Msg_Error_Creation_Error
        {
            get { return ResourceManager.GetString("Msg_Error_Creation_Error", resourceCulture); }
        }

        public static string Msg_Error_Creation_Failed
        {
            get { return ResourceManager.GetString("Msg_Error_Creation_Failed", resourceCulture); }
        }

        public static string Msg_Error_Creation_None
        {
            get { return ResourceManager.GetString("Msg_Error_Creation_None", resourceCulture); }
        }

        public static string Msg_Error_Creation_NothingToPrint
        {
            get { return ResourceManager.GetString("Msg_Error_Creation_NothingToPrint", resourceCulture); }
        }

        public static string Msg_Error_Creation_PdfANotCompliant
        {
            get { return ResourceManager.GetString("Msg_Error_Creation_PdfANotCompliant", resourceCulture); }
        }

        public static string Msg_Error_Creation_Timeout
        {
            get { return ResourceManager.GetString("Msg_Error_Creation_Timeout", resourceCulture); }
        }

        public static string Msg_Error_ErrorOccured
        {
            get { return ResourceManager.GetString("Msg_Error_ErrorOccured", resourceCulture); }
        }

        public static string Msg_Error_ExceedingWindowsMaxFilePathLimit
        {
            get { return ResourceManager.GetString("Msg_Error_ExceedingWindowsMaxFilePathLimit", resourceCulture); }
        }

        public static string Msg_Info_ComposedEmail
        {
            get { return ResourceManager.GetString("Msg_Info_ComposedEmail", resourceCulture); }
        }

        public static string Msg_Info_ConfirmToCreatePDFFiles
        {
            get { return ResourceManager.GetString("Msg_Info_ConfirmToCreatePDFFiles", resourceCulture); }
        }

        public static string Msg_Info_ConvertSelectedFolderToPDF
        {
            get { return ResourceManager.GetString("Msg_Info_ConvertSelectedFolderToPDF", resourceCulture); }
        }

        public static string Msg_Info_DocumentCreatedFromEmailReceivedOnFrom
        {
            get { return ResourceManager.GetString("Msg_Info_DocumentCreatedFromEmailReceivedOnFrom", resourceCulture); }
        }

        public static string Msg_Info_DocumentCreatedFromFile
        {
            get { return ResourceManager.GetString("Msg_Info_DocumentCreatedFromFile", resourceCulture); }
        }

        public static string Msg_Info_DocumentCreatedFromTextInEmailReceivedOnFrom
        {
            get { return ResourceManager.GetString("Msg_Info_DocumentCreatedFromTextInEmailReceivedOnFrom", resourceCulture); }
        }

        public static string Msg_Info_FileExistsReplaceOrAppend
        {
            get { return ResourceManager.GetString("Msg_Info_FileExistsReplaceOrAppend", resourceCulture); }
        }

        public static string Msg_Info_NeedsToSaveActiveDocument
        {
            get { return ResourceManager.GetString("Msg_Info_NeedsToSaveActiveDocument", resourceCulture); }
        }

        public static string Msg_Info_OpenMultipleFilesAfterCreation
        {
            get { return ResourceManager.GetString("Msg_Info_OpenMultipleFilesAfterCreation", resourceCulture); }
        }

        public static string Msg_Info_PdfARemoveSecurity
        {
            get { return ResourceManager.GetString("Msg_Info_PdfARemoveSecurity", resourceCulture); }
        }

        public static string Msg_Info_SelectAnEmailToCreatePDF
        {
            get { return ResourceManager.GetString("Msg_Info_SelectAnEmailToCreatePDF", resourceCulture); }
        }

        public static string Msg_Info_SelectTextOnEmailNoSupportedToCreatePDF
        {
            get { return ResourceManager.GetString("Msg_Info_SelectTextOnEmailNoSupportedToCreatePDF", resourceCulture); }
        }

        public static string Msg_Info_SelectTextOnEmailToCreatePDF
        {
            get { return ResourceManager.GetString("Msg_Info_SelectTextOnEmailToCreatePDF", resourceCulture); }
        }

        public static string Office_Settings_Links_CheckBox
        {
            get { return ResourceManager.GetString("Office_Settings_Links_CheckBox", resourceCulture); }
        }

        public static string Office_Settings_Links_CheckBox_Description
        {
            get { return ResourceManager.GetString("Office_Settings_Links_CheckBox_Description", resourceCulture); }
        }

        public static string Outlook_Settings_Attachments_CheckBox
        {
            get { return ResourceManager.GetString("Outlook_Settings_Attachments_CheckBox", resourceCulture); }
        }

        public static string Outlook_Settings_EmailsTo_ComboBox
        {
            get { return ResourceManager.GetString("Outlook_Settings_EmailsTo_ComboBox", resourceCulture); }
        }

        public static string Outlook_Settings_EmailsTo_PDFFiles
        {
            get { return ResourceManager.GetString("Outlook_Settings_EmailsTo_PDFFiles", resourceCulture); }
        }

        public static string Outlook_Settings_EmailsTo_PDFPackage
        {
            get { return ResourceManager.GetString("Outlook_Settings_EmailsTo_PDFPackage", resourceCulture); }
        }

        public static string Outlook_Settings_EmailsTo_Portfolio
        {
            get { return ResourceManager.GetString("Outlook_Settings_EmailsTo_Portfolio", resourceCulture); }
        }

        public static string Outlook_Settings_Group
        {
            get { return ResourceManager.GetString("Outlook_Settings_Group", resourceCulture); }
        }

        public static string PowerPoint_Settings_AddBookmarks_CheckBox
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_AddBookmarks_CheckBox", resourceCulture); }
        }

        public static string PowerPoint_Settings_AddBookmarks_CheckBox_Description
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_AddBookmarks_CheckBox_Description", resourceCulture); }
        }

        public static string PowerPoint_Settings_FrameSlides_CheckBox
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_FrameSlides_CheckBox", resourceCulture); }
        }

        public static string PowerPoint_Settings_FrameSlides_CheckBox_Description
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_FrameSlides_CheckBox_Description", resourceCulture); }
        }

        public static string PowerPoint_Settings_Group
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_Group", resourceCulture); }
        }

        public static string PowerPoint_Settings_Layout_ComboBox
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_Layout_ComboBox", resourceCulture); }
        }

        public static string PowerPoint_Settings_Layout_ComboBox_Description
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_Layout_ComboBox_Description", resourceCulture); }
        }

        public static string PowerPoint_Settings_Layout_Notes
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_Layout_Notes", resourceCulture); }
        }

        public static string PowerPoint_Settings_Layout_SingleSlides
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_Layout_SingleSlides", resourceCulture); }
        }

        public static string PowerPoint_Settings_Layout_SixSlideHandouts
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_Layout_SixSlideHandouts", resourceCulture); }
        }

        public static string PowerPoint_Settings_Layout_TwoSlideHandouts
        {
            get { return ResourceManager.GetString("PowerPoint_Settings_Layout_TwoSlideHandouts", resourceCulture); }
        }

        public static string WelvitorTab
        {
            get { return ResourceManager.GetString("WelvitorTab", resourceCulture); }
        }

        public static string WelvitorToolBar
        {
            get { return ResourceManager.GetString("WelvitorToolBar", resourceCulture); }
        }

        public static string Word_Settings_Group
        {
            get { return ResourceManager.GetString("Word_Settings_Group", resourceCulture); }
        }

        public static string Word_Settings_HeadingToBookmarks_CheckBox
        {
            get { return ResourceManager.GetString("Word_Settings_HeadingToBookmarks_CheckBox", resourceCulture); }
        }

        public static string Word_Settings_HeadingToBookmarks_CheckBox_Description
        {
            get { return ResourceManager.GetString("Word_Settings_HeadingToBookmarks_CheckBox_Description", resourceCulture); }
        }
    }
}
