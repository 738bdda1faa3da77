using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    public class SettingsOutlook : SettingsCreatePDF
    {
        public SettingsOutlook(ISettingsStorage storage) : base(storage)
        {
            ToolBarVisible = true;
            // An e-mail has no file folder, so Outlook's list starts at My Documents.
            TargetFolderType = PDFTargetFolderType.PDFTFMyDocuments;
        }

        public bool ToolBarVisible { get; set; }

        /// <summary>Embed the converted e-mails' attachments in the PDF.</summary>
        public bool EmbedAttachments { get; set; }
    }
}
