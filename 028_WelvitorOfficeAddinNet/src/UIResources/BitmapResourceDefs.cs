/*
 * Holds string constants for image resources: three dotted folder paths, four main images, seven
 * context images and seven matching mask bitmaps.
 */
namespace Welvitor.OfficeAddin.Net.UIResources
{
    public static class BitmapResourceDefs
    {
        /// <summary>
        /// Each path starts and ends with a dot, so a prefix, a path and a file name join into one
        /// dotted name, for example ".UIResources.Ribbon." followed by "create_pdf.png".
        /// </summary>
        public const string ContextMenuResourcesPath = ".UIResources.ContextMenu.";
        public const string RibbonResourcesPath = ".UIResources.Ribbon.";
        public const string ClassicResourcesPath = ".UIResources.Classic.";
        public const string ImageCreatePDFFromEmail = "create_pdf_from_email.png";
        public const string ImageCreatePDFFromFolder = "create_pdf_from_folder.png";
        public const string ImageCreatePDFFromSelectedText = "create_pdf_from_selected_text.png";
        public const string ImageCreatePDFFromAttachments = "create_pdf_from_attachments.png";

        /// <summary>
        /// Context image names; each has a mask constant in the group below.
        /// </summary>
        public const string ImageContextCreatePDFFromEmail = "context_create_pdf_from_email.png";
        public const string ImageContextCreatePDFFromAttachments = "context_create_pdf_from_attachments.png";
        public const string ImageContextCreatePDFFromFolder = "context_create_pdf_from_folder.png";
        public const string ImageContextCreatePDFFromText = "context_create_pdf_from_selected_text.png";
        public const string ImageContextSettings = "settings.png";
        public const string ImageContextCreatePDF = "create_pdf.png";
        public const string ImageContextCreateSecurePDF = "create_secure_pdf.png";

        /// <summary>
        /// Each mask keeps its image's base name, with "_mask" appended and a .bmp extension; for
        /// example settings.png pairs with settings_mask.bmp.
        /// </summary>
        public const string ImageContextCreatePDFFromEmailMask = "context_create_pdf_from_email_mask.bmp";
        public const string ImageContextCreatePDFFromAttachmentsMask = "context_create_pdf_from_attachments_mask.bmp";
        public const string ImageContextCreatePDFFromFolderMask = "context_create_pdf_from_folder_mask.bmp";
        public const string ImageContextCreatePDFFromTextMask = "context_create_pdf_from_selected_text_mask.bmp";
        public const string ImageContextSettingsMask = "settings_mask.bmp";
        public const string ImageContextCreatePDFMask = "create_pdf_mask.bmp";
        public const string ImageContextCreateSecurePDFMask = "create_secure_pdf_mask.bmp";
    }
}
