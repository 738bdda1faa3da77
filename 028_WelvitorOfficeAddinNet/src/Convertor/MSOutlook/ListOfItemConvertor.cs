namespace Welvitor.OfficeAddin.Net.Convertor.MSOutlook
{
	using System;
	using System.Collections.Generic;
    using global::NetOffice.OutlookApi;
    using Welvitor.OfficeAddin.Net.AddinManager;
    using Welvitor.OfficeAddin.Net.Common;
    using Welvitor.OfficeAddin.Net.Common.PDFSettings;
    using Welvitor.OfficeAddin.Net.Utils;
    using Welvitor.OfficeAddin.Net.Wrappers;
    using Welvitor.OfficeAddin.Net.Connect;
    using System.Runtime.InteropServices;
    using Welvitor.OfficeAddin.Net.UI.Properties;

    /// <summary>
    /// A convertor class suited for the Convert to Pdf What List Item dialog form.
    /// </summary>
    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ListOfItemConvertor : ListConvertor<object>
   {
       private AddinManagerOutlook addinManagerOutlook;
        
       #region Methods

        /// <summary>
        /// The constructor of the convertor class.
        /// </summary>
       /// <param name="objectList">The list of Outlook Items.</param>
        /// <param name="settingsCreatePDF">PDF creation and conversion settings as passed by the Convert to pdf what form.</param>
        /// <param name="addinManagerOutlook">Core Add-in Manager that handles pdf creation and conversions.</param>
       public ListOfItemConvertor(List<object> objectList, SettingsCreatePDF settingsCreatePDF, AddinManagerOutlook addinManagerOutlook)
            : base(objectList, settingsCreatePDF)
       {
           this.addinManagerOutlook = addinManagerOutlook;
       }

        /// <summary>
        /// Gets the properties of Microsoft Outlook Items to use when creating the file name of the converted pdf. If the Sender name 
        /// and Subject properties are missing it uses 'SenderName' and 'Subject' in their place.
        /// </summary>
        /// <param name="entity">The Outlook item from which properties are extracted.</param>
        /// <returns>The sender name and subject of the item, joined by the '_' character.
        /// </returns>
        protected override string GetSourceFileName(object entity)
        {
            // The item is read through reflection because the list holds plain objects of any
            // Outlook item type; a property that is missing or not a string yields null here,
            // which the fallbacks below replace.
            string senderName = ObjectReflection.GetPropertyValue(entity, "SenderName") as string;
            string subject = ObjectReflection.GetPropertyValue(entity, "Subject") as string;
            // The null check comes after the property reads, so those reads must tolerate a null
            // entity; a null item gives an empty name rather than "SenderName_Subject".
            if (entity == null)
            {
                return string.Empty;
            }

            // Example: sender "Ann Lee" and subject "Re: Q1/Q2" give "Ann Lee_Re: Q1/Q2" before
            // invalid path characters are replaced with "_"; an item with neither property gives
            // "SenderName_Subject".
            return FileUtilities.EscapeInvalidFilePath(string.Format("{0}_{1}", senderName ?? "SenderName", subject ?? "Subject"), "_");
        }

        /// <summary>
        /// Gets the document title of a Microsoft Outlook Item.
        /// </summary>
        /// <param name="entity">An Outlook Item.</param>
        /// <returns>A descriptive string of the the Outlook item.</returns>
        protected override string GetDocumentTitle(object entity)
        {
            // ReceivedTime is a date; it is kept as it is read, so the title shows it as the format
            // writes it, and only an item without it shows the literal "ReceivedTime".
            object receivedTime = ObjectReflection.GetPropertyValue(entity, "ReceivedTime");
            string senderName = ObjectReflection.GetPropertyValue(entity, "SenderName") as string;
            string senderEmailAddress = ObjectReflection.GetPropertyValue(entity, "SenderEmailAddress") as string;
            // On Office XP the sender name is passed twice, filling the slot that otherwise
            // receives the sender e-mail address, so the format string keeps its three arguments
            // in both branches.
            if (addinManagerOutlook.ConnectBase.ApplicationVersion == OfficeVersion.OfficeXP)
            {
                if (entity == null)
                {
                    return string.Empty;
                }
                return string.Format(
                    Strings.Msg_Info_DocumentCreatedFromEmailReceivedOnFrom,
                    receivedTime ?? "ReceivedTime",
                    senderName ?? "SenderName",
                    senderName ?? "SenderName");
            }
            if (entity == null)
            {
                return string.Empty;
            }
            return string.Format(
                    Strings.Msg_Info_DocumentCreatedFromEmailReceivedOnFrom,
                    receivedTime ?? "ReceivedTime",
                    senderName ?? "SenderName",
                    senderEmailAddress ?? "SenderEmailAddress");
        }

        /// <summary>
        /// Gets the subject of a Microsoft Outlook Item.
        /// </summary>
        /// <param name="entity">An Outlook Item.</param>
        /// <returns>A document subject string of the the Outlook item.</returns>
        protected override string GetDocumentSubject(object entity)
        {
            // A missing or non-string subject gives an empty subject, never null.
            string subject = ObjectReflection.GetPropertyValue(entity, "Subject") as string;
            if (subject == null)
            {
               return string.Empty;
            }

            return subject;
        }

        /// <summary>
        /// Gets the document hyperlink base of an Outlook items.
        /// </summary>
        /// <param name="entity">A source file that contains the Outlook item.</param>
        /// <returns>String corresponding to the source file's document hyperlink base (e.g. temporary URL of a word document).</returns>
        protected override string GetDocumentHyperlinkBase(object entity)
        {
            // The property name contains a space, so the lookup has to match that exact name; when
            // it yields nothing, the hyperlink base is empty.
            string hyperlinkBase = ObjectReflection.GetPropertyValue(entity, "Hyperlink base") as string;
            if (hyperlinkBase == null)
            {
                return string.Empty;
            }

            return hyperlinkBase;
        }

        /// <summary>
        /// Uses the Addin Manager Outlook object to process the convertion of an Outlook item to pdf.
        /// </summary>
        /// <param name="entity">An Outlook item to be converted.</param>
        /// <param name="cfi">Information on converter settings and predefined file info.</param>
        /// <param name="targetPDFFullName">Returns the full file name of the target pdf.</param>
        /// <returns>true if the conversion succeeded, false otherwise.</returns>
        protected override bool ConvertListItemToPDF(object entity, ConvertedFileInfo cfi, out string targetPDFFullName)
        {
            // The target name is read from cfi after the call, so the name reported back is
            // whatever the add-in manager left in cfi, whether or not the conversion succeeded.
            var convertResult = addinManagerOutlook.ConvertOutlookItemToPDF(entity, cfi);
            targetPDFFullName = cfi.TargetFullName;
            return convertResult;
        }
        #endregion
    }
}
