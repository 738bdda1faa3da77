namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    public class SettingsOutlook : SettingsCreatePDF
    {
        public SettingsOutlook(ISettingsStorage storage) : base(storage)
        {
            ToolBarVisible = true;
        }

        public bool ToolBarVisible { get; set; }

        /// <summary>Embed the converted e-mails' attachments in the PDF.</summary>
        public bool EmbedAttachments { get; set; }
    }
}
