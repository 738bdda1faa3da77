namespace Welvitor.OfficeAddin.Net.Convertor.MSOutlook
{
	using System;
	using System.Collections.Generic;
    using NetOffice.OutlookApi;
    using Welvitor.OfficeAddin.Net.AddinManager;
    using Welvitor.OfficeAddin.Net.Common;
    using Welvitor.OfficeAddin.Net.Common.PDFSettings;
    using Welvitor.OfficeAddin.Net.Utils;
    using Welvitor.OfficeAddin.Net.Wrappers;
    using Welvitor.OfficeAddin.Net.Connect;
    using Welvitor.OfficeAddin.Net.UI.Properties;
    using System.Runtime.InteropServices;

    /// <summary>
   /// A convertor class suited for the Convert to Pdf With Selection dialog form.
   /// </summary>
    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ListOfMailItemWithSelectionConvertor : ListConvertor<MailItem>
    {
       private AddinManagerOutlook addinManagerOutlook;
       /// <summary>
       /// Kept to supply the document author when a mail item has no sender name.
       /// </summary>
       private SettingsCreatePDF settingsCreatePDF;

       #region Constructor

        /// <summary>
       /// Constructor of the convertor. 
       /// </summary>
       /// <param name="mailItemList">Email items that have selected text.</param>
       /// <param name="settingsCreatePDF">PDF creation and conversion settings as passed by the Convert to pdf what form.</param>
       /// <param name="addinManagerOutlook">Core Add-in Manager that handles pdf creation and conversions.</param>
       public ListOfMailItemWithSelectionConvertor(List<MailItem> mailItemList, SettingsCreatePDF settingsCreatePDF, AddinManagerOutlook addinManagerOutlook)
           : base(mailItemList, settingsCreatePDF)
       {
           this.addinManagerOutlook = addinManagerOutlook;
           this.settingsCreatePDF = settingsCreatePDF;
       }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the file name of a Microsoft Outlook item with the selected text.
        /// </summary>
        /// <param name="entity">An Outlook item with selected text.</param>
        /// <returns>File name based on selected mail item properties.</returns>
        protected override string GetSourceFileName(MailItem entity)
        {
            // A null item or an empty sender name falls back to the configured document author, so
            // the file name still has a first part.
            string authorName = (entity == null || (String.IsNullOrEmpty(entity.SenderName))) ? this.settingsCreatePDF.DocumentAuthor : entity.SenderName;
            // The subject part can itself fall back to the title, so a mail item with no subject
            // is named after its sender and its descriptive title.
            return FileUtilities.EscapeInvalidFilePath(string.Format("{0}_{1}", authorName, GetDocumentSubject(entity)), "_");
        }
        
        /// <summary>
        /// Gets the document title of a Microsoft Outlook Item.
        /// </summary>
        /// <param name="entity">An Outlook Item.</param>
        /// <returns>A descriptive string of the the Outlook item.</returns>
        protected override string GetDocumentTitle(MailItem entity)
        {
            string result;
            // The active inspector is checked, not the entity, so any conversion made while a
            // composed e-mail is open gets the composed-email title, whatever the item passed in.
            if (((ConnectOutlook)addinManagerOutlook.ConnectBase).IsComposedEmail(
                ((ConnectOutlook)addinManagerOutlook.ConnectBase).GetActiveInspector()))
            {
                result = Strings.Msg_Info_ComposedEmail;
            }
            else if (addinManagerOutlook.ConnectBase.ApplicationVersion == OfficeVersion.OfficeXP)
            {
                // Office XP passes the sender name in the slot for the sender address, keeping
                // three arguments for the shared format string.
                result = entity != null
                             ? string.Format(
                                 Strings.Msg_Info_DocumentCreatedFromTextInEmailReceivedOnFrom,
                                 entity.ReceivedTime, entity.SenderName, entity.SenderName)
                             : string.Empty;
            }
            else
            {
                result = entity != null
                             ? string.Format(
                                 Strings.Msg_Info_DocumentCreatedFromTextInEmailReceivedOnFrom,
                                 entity.ReceivedTime, entity.SenderName, entity.SenderEmailAddress)
                             : string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Gets the subject of a Microsoft Outlook Item.
        /// </summary>
        /// <param name="entity">An Outlook Item.</param>
        /// <returns>A document subject string of the the Outlook item.</returns>
        protected override string GetDocumentSubject(MailItem entity)
        {
            // A null item or an empty subject falls back to the title, which may itself be empty
            // for a null item that is not being composed.
            if (entity == null || String.IsNullOrEmpty(entity.Subject))
            {
                return GetDocumentTitle(entity);
            }
            return entity.Subject;
        }

        /// <summary>
        /// Gets the document hyperlink base of an Outlook items.
        /// </summary>
        /// <param name="entity">A source file that contains the Outlook item.</param>
        /// <returns>String corresponding to the source file's document hyperlink base (e.g. temporary URL of a word document).</returns>
        protected override string GetDocumentHyperlinkBase(MailItem entity)
        {
            // This ignores the item and always uses the configured hyperlink base; null becomes an
            // empty string.
            return SettingsCreatePDF.DocumentHyperlinkBase ?? string.Empty;
        }

        /// <summary>
        /// Uses the Addin Manager Outlook object to process the convertion of an Outlook item to pdf.
        /// </summary>
        /// <param name="entity">An Outlook item to be converted.</param>
        /// <param name="cfi">Information on converter settings and predefined file info.</param>
        /// <param name="targetPDFFullName">Returns the full file name of the target pdf.</param>
        /// <returns>true if the conversion succeeded, false otherwise.</returns>
        protected override bool ConvertListItemToPDF(MailItem entity, ConvertedFileInfo cfi, out string targetPDFFullName)
        {
            // Only the selected text of the mail item is converted; the resulting path is then
            // taken from cfi.
            var convertResult = addinManagerOutlook.ConvertMailItemSelectionToPDF(entity, cfi);
            targetPDFFullName = cfi.TargetFullName;
            return convertResult;
        }
        #endregion
    }
}
