/*
 * Converts a list of file paths to PDF through the base per-item pipeline, using each path as its
 * own source name. Conversion goes to addinManager.ConvertFileToPDF only for extensions the
 * manager accepts.
 */
using System;
using System.Collections.Generic;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using System.IO;
using System.Runtime.InteropServices;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.OfficeAddin.Net.Convertor
{
    [ClassInterface (ClassInterfaceType.None)]
    [ComVisible (false)]
    public class ListOfFileConvertor : ListConvertor<string>
    {
        private AddinManagerBase addinManager;

        public ListOfFileConvertor (List<string> fileList, SettingsCreatePDF settingsCreatePDF, AddinManagerBase addinManager, string targetFolder)
            : base ( fileList, settingsCreatePDF, targetFolder)
        {
            this.Init (addinManager);
        }

        public ListOfFileConvertor (List<string> fileList, SettingsCreatePDF settingsCreatePDF, AddinManagerBase addinManager)
            : base ( fileList, settingsCreatePDF)
        {
            this.Init (addinManager);
        }

        protected override string GetSourceFileName(string entity)
        {
            // The entity is the file path, so it is returned as is.
            return entity;
        }

        protected override string GetDocumentTitle(string entity)
        {
            return string.Format(Strings.Msg_Info_DocumentCreatedFromFile, entity);
        }

        protected override string GetDocumentSubject(string entity)
        {
            return this.SettingsCreatePDF.DocumentSubject ?? string.Empty;
        }

        protected override string GetDocumentHyperlinkBase(string entity)
        {
            return this.SettingsCreatePDF.DocumentHyperlinkBase ?? string.Empty;
        }

        /// <summary>
        /// Convert one item from the filelist into PDF file.
        /// </summary>
        /// <param name="entity">item in <see cref="ConvertedList"/></param>
        /// <param name="cfi">info about the file that will be converted</param>
        /// <param name="targetPDFFullName">The full name of target PDF file</param>
        protected override bool ConvertListItemToPDF (string entity, ConvertedFileInfo cfi, out string targetPDFFullName)
        {
            // Starts true, so an item with an unsupported extension counts as a success.
            bool bResult = true;

            string sourceFileName = GetSourceFileName (entity);

            // The path is lowercased before the check, e.g. Notes.DOCX is tested as .docx.
            string sourceFileNameExtension = Path.GetExtension (sourceFileName.ToLower ());

            // Files with other extensions are not converted. The method returns true with the
            // source path, which the base ConvertItem then replaces with cfi.TargetFullName.
            if (this.addinManager.AllowableExtToCreatePDF (sourceFileNameExtension))
            {
                // The result of ConvertFileToPDF becomes the return value; true makes the base
                // mark the run as successful.
                bResult = addinManager.ConvertFileToPDF (entity, cfi);
                targetPDFFullName = cfi.TargetFullName;
            }
            else
                targetPDFFullName = GetSourceFileName (entity);

            return bResult;
        }

        private void Init (AddinManagerBase addinManager)
        {
            this.addinManager = addinManager;
        }
    }
}
