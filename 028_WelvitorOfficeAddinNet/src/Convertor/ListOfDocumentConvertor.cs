/*
 * Converts a list of open document objects to PDF through addinManager, replacing the base
 * per-item pipeline with its own ConvertItem. Every item takes its source file name and title from
 * addinManager.ActiveDocumentFileName, not from the entity itself. The user picks a file name for
 * a single item or a Combine run, and a folder otherwise. The chosen folder is stored in
 * TargetFolder so later items reuse it, and each item is then converted with
 * addinManager.ConvertDocumentToPDF using the shared Cfi.
 */
using System;
using System.Collections.Generic;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.OfficeAddin.Net.Convertor
{
    [ClassInterface (ClassInterfaceType.None)]
    [ComVisible (false)]
    public class ListOfDocumentConvertor : ListConvertor<object>
    {
        private AddinManagerBase addinManager;

        public ListOfDocumentConvertor (List<object> documentList, SettingsCreatePDF settingsCreatePDF, AddinManagerBase addinManager, string targetFolder)
            : base ( documentList, settingsCreatePDF, targetFolder)
        {
            this.Init (addinManager);
        }

        public ListOfDocumentConvertor (List<object> documentList, SettingsCreatePDF settingsCreatePDF, AddinManagerBase addinManager)
            : base (documentList, settingsCreatePDF)
        {
            this.Init (addinManager);
        }

        protected override string GetSourceFileName(object entity)
        {
            // The entity is ignored, so every item in the list gets the active document's file
            // name.
            return addinManager.ActiveDocumentFileName;
        }

        protected override string GetDocumentTitle(object entity)
        {
            return string.Format(Strings.Msg_Info_DocumentCreatedFromFile, addinManager.ActiveDocumentFileName);
        }

        protected override string GetDocumentSubject(object entity)
        {
            // Returns the subject already in the settings, with null turned into an empty string;
            // ConvertItem writes it back unchanged.
            return this.SettingsCreatePDF.DocumentSubject ?? string.Empty;
        }

        protected override string GetDocumentHyperlinkBase(object entity)
        {
            return this.SettingsCreatePDF.DocumentHyperlinkBase ?? string.Empty;
        }

        /// <summary>
        /// Convert one item from the DocumentList into PDF file.
        /// </summary>
        /// <param name="entity">item in <see cref="ConvertedList"/></param>
        /// <param name="index">the item index in the <see cref="ConvertedList"/> </param>
        /// <param name="targetPDFFullName">The full name of target PDF file</param>
        /// <param name="bResult">a boolean variable that indicates if the conversion had been successful</param>
        protected override bool ConvertItem(object entity, int index, ref bool bResult, out string targetPDFFullName)
        {
            targetPDFFullName = null;
            string sourceFileName = GetSourceFileName(entity);

            string targetPDFFileName = Path.GetFileNameWithoutExtension(sourceFileName);

            SettingsCreatePDF.DocumentTitle = this.GetDocumentTitle(entity);
            SettingsCreatePDF.DocumentSubject = this.GetDocumentSubject(entity);
            // The hyperlink base is also written back here, which the base ConvertItem does not
            // do.
            SettingsCreatePDF.DocumentHyperlinkBase = this.GetDocumentHyperlinkBase(entity);

            FileExistAction existAction = FileExistAction.Replace;

            if (String.IsNullOrEmpty( this.TargetFolder))
            {
                string strPath = "";

                // Only Combine asks for a file name here. Portfolio and Off runs with several
                // items ask for a folder and name each PDF after its source, e.g. Report.pdf.
                if (ConvertedList.Count == 1 || MultipleEmailsTo == GroupingPDF.Combine)
                {
                    targetPDFFileName = FileUtilities.ChoosePDFFileName(SettingsCreatePDF, sourceFileName, out existAction);
                    if (String.IsNullOrEmpty( targetPDFFileName))
                        return false;
                    strPath = Path.GetDirectoryName(targetPDFFileName);
                    if (!FileUtilities.ValidateAccessibleDirectory(ref strPath, SettingsCreatePDF, sourceFileName))
                        return false;
                    targetPDFFileName = Path.GetFileName( targetPDFFileName);
                }
                else
                {
                    strPath = FileUtilities.ChooseDirectoryName(SettingsCreatePDF, targetPDFFileName);
                    if (String.IsNullOrEmpty( strPath) || !FileUtilities.ValidateAccessibleDirectory(ref strPath, SettingsCreatePDF, sourceFileName))
                        return false;
                    targetPDFFileName += ".pdf";
                }
                // Stored in TargetFolder so the next item takes the preset-folder branch and is
                // not prompted again.
                this.TargetFolder = strPath;
            }
            else
            {
                // With a preset folder the ".pdf" extension is appended here. On the file prompt
                // path the name is taken from the dialog.
                targetPDFFileName += ".pdf";
            }

            // Ensures that no file path exceeds the length accepted by Windows
            if (!FileUtilities.ValidateFilePath(TargetFolder, ref targetPDFFileName, true))
            {
                if ( ConvertedList.Count == 1)
                    MessageBox.Show(string.Format(Strings.Msg_Error_ExceedingWindowsMaxFilePathLimit), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            //prepare info about file that will be converted
            if (Cfi == null || MultipleEmailsTo == GroupingPDF.Off)
            {
                Cfi = new ConvertedFileInfo(targetPDFFileName, TargetFolder, TargetPortfolioFilename, MultipleEmailsTo);
                //first or last file existAction property depend of GroupingPDF
                if (ConvertedList.Count == 1 || MultipleEmailsTo != GroupingPDF.Off)
                    Cfi.FileExistAction = existAction;
                else
                    Cfi.FileExistAction = FileExistAction.Replace;

                if (MultipleEmailsTo == GroupingPDF.Portfolio)
                {
                    //first file will have full name with path otherwise source file path
                    Cfi.TargetFullName = Path.Combine(Cfi.TargetFolder, this.TargetPortfolioFilename);
                }
            }
            else if (MultipleEmailsTo == GroupingPDF.Portfolio)
            {
                // Later portfolio items only swap the member file name inside the reused Cfi.
                Cfi.SourceFileName = targetPDFFileName;
            }

            // For example, index 2 of a 3-item list is marked as last in the package.
            Cfi.IsLastInPackage = (index == ConvertedList.Count - 1);

            string ext = Path.GetExtension(GetSourceFileName(entity));

            Cfi.TempFileExt = null != ext ? ext.ToLower() : string.Empty;
            // The full path is set before converting, so it is reported to Convert even when the
            // conversion fails.
            targetPDFFullName = Path.Combine(TargetFolder, targetPDFFileName);

            // bResult is overwritten for each item, so after the loop it holds the last item's
            // result. Convert offers to open files only when that last conversion succeeded.
            bResult = this.addinManager.ConvertDocumentToPDF(entity, Cfi);
            return true;
        }

        protected override bool ConvertListItemToPDF(object entity, ConvertedFileInfo cfi, out string targetPDFFullName)
        {
            targetPDFFullName = "";

            return false;
        }

        private void Init (AddinManagerBase addinManager)
        {
            this.addinManager = addinManager;
        }
    }
}
