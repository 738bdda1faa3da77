/*
 * Converts Outlook attachments to PDF through the base per-item pipeline. Each attachment goes to
 * addinManagerOutlook.ConvertAttachmentToPDF, and cfi.TargetFullName is reported as its result.
 */
using System;
using System.Collections.Generic;
using NetOffice.OutlookApi;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using System.Runtime.InteropServices;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.OfficeAddin.Net.Convertor.MSOutlook
{
    [ClassInterface (ClassInterfaceType.None)]
    [ComVisible (false)]
    public class ListOfAttachmentConvertor : ListConvertor<NetOffice.OutlookApi.Attachment>
    {
        private AddinManagerOutlook addinManagerOutlook;

        public ListOfAttachmentConvertor (List<NetOffice.OutlookApi.Attachment> attachmentList, SettingsCreatePDF settingsCreatePDF, AddinManagerOutlook addinManagerOutlook)
            : base ( attachmentList, settingsCreatePDF)
        {
            this.addinManagerOutlook = addinManagerOutlook;
        }

        protected override string GetSourceFileName(Attachment entity)
        {
            // The attachment's own file name drives the target PDF name and the title; a null
            // attachment gives null.
            return entity == null ? null : entity.FileName;
        }

        protected override string GetDocumentTitle(Attachment entity)
        {
            return String.Format(Strings.Msg_Info_DocumentCreatedFromFile, GetSourceFileName(entity));
        }

        protected override string GetDocumentSubject(Attachment entity)
        {
            // Always empty, so the base ConvertItem clears any subject in the shared settings for
            // every attachment.
            return String.Empty;
        }

        protected override bool ConvertListItemToPDF (Attachment entity, ConvertedFileInfo cfi, out string targetPDFFullName)
        {
            // The path is reported whether or not the conversion succeeded; on success the base
            // replaces it with the same value.
            bool bResult = this.addinManagerOutlook.ConvertAttachmentToPDF (entity, cfi);
            targetPDFFullName = cfi.TargetFullName;
            return bResult;
        }

        protected override string GetDocumentHyperlinkBase(Attachment entity)
        {
            // A null value in the settings becomes an empty string.
            return this.SettingsCreatePDF.DocumentHyperlinkBase ?? string.Empty;
        }
    }
}
