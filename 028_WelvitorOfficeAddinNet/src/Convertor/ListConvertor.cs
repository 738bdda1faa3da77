/*
 * Converts each item of a list to PDF through a fixed per-item pipeline and collects the paths of
 * the PDFs it produced. Convert walks the list in order inside a ConverterBatch scope and calls
 * ConvertItem for each entry. ConvertItem picks the target folder and file name, asking the user
 * when no folder was given, then builds or updates the shared cfi and hands off to the subclass's
 * ConvertListItemToPDF. Subclasses supply the source file name, title, subject and hyperlink base
 * for their item type. The chosen folder, the portfolio file name and cfi carry over from one item
 * to the next, so one instance must process the whole list in order.
 */
using System;
using System.Collections.Generic;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI;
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
    public abstract class ListConvertor<T>
    {
        private List<T> convertedList;
        /// <summary>
        /// File name of the portfolio PDF without its folder; it is set only when grouping is
        /// Portfolio and the user picks a file, and stays empty otherwise.
        /// </summary>
        private string targetPortfolioFilename = string.Empty;
        private SettingsCreatePDF settingsCreatePDF;
        /// <summary>
        /// Conversion info for the current item; null until the first ConvertItem call, then
        /// rebuilt for every item when grouping is Off and reused across items otherwise.
        /// </summary>
        private ConvertedFileInfo cfi;
        /// <summary>
        /// Snapshot of settingsCreatePDF.GroupingPDF taken at construction; later changes to the
        /// settings object do not affect it.
        /// </summary>
        private GroupingPDF multipleEmailsTo;
        /// <summary>
        /// Empty means the user is asked; ConvertItem stores the chosen folder here, so later items
        /// in the same run reuse it without a prompt.
        /// </summary>
        private string targetFolder;

        public SettingsCreatePDF SettingsCreatePDF
        {
            get { return settingsCreatePDF; }
        }

        public string TargetFolder
        {
            get { return targetFolder; }
            set { targetFolder = value; }
        }

        public GroupingPDF MultipleEmailsTo
        {
            get { return multipleEmailsTo; }
        }

        public string TargetPortfolioFilename
        {
            get { return targetPortfolioFilename; }
        }

        public ConvertedFileInfo Cfi
        {
            get { return cfi; }
            set { cfi = value; }
        }

        public List<T> ConvertedList
        {
            get { return convertedList; }
        }

        protected abstract string GetSourceFileName (T entity);
        protected abstract string GetDocumentTitle (T entity);
        protected abstract string GetDocumentSubject (T entity);
        protected abstract string GetDocumentHyperlinkBase (T entity);

        /// <summary>
        /// A true result makes ConvertItem report cfi.TargetFullName and mark the run as
        /// successful.
        /// </summary>
        protected abstract bool ConvertListItemToPDF (T entity, ConvertedFileInfo cfi, out string targetPDFFullName);

        public ListConvertor (List<T> convertedList, SettingsCreatePDF settingsCreatePDF, string targetFolder)
        {
            this.InitListConvertor (convertedList, settingsCreatePDF, targetFolder);
        }

        public ListConvertor (List<T> convertedList, SettingsCreatePDF settingsCreatePDF)
        {
            this.InitListConvertor (convertedList, settingsCreatePDF, string.Empty);
        }


        public List<string> Convert ()
        {
            List<string> lstTargetConvertedFiles = new List<string> ();

            // A null or empty list returns an empty result without opening a batch or showing any
            // dialog.
            if (convertedList == null || convertedList.Count == 0)
                return lstTargetConvertedFiles;

            using (new ConverterBatch ())
            {
                // Becomes true once any item converts and is not reset in this loop, so a single
                // success is enough to allow opening files afterwards.
                bool bResult = false;
                for (int j = 0; j < convertedList.Count; j++)
                {
                    string targetPDFFullName;
                    // ConvertItem returns false when the chosen file name or folder comes back
                    // empty or fails validation, which stops the remaining items.
                    if (!this.ConvertItem (convertedList[j], j, ref bResult, out targetPDFFullName))
                        break;
                    // Grouped runs reuse one cfi, so several items can report the same
                    // TargetFullName; Contains keeps one entry per file. Items skipped for path
                    // length report null and are left out.
                    if (!String.IsNullOrEmpty (targetPDFFullName) && !lstTargetConvertedFiles.Contains (targetPDFFullName))
                        lstTargetConvertedFiles.Add (targetPDFFullName);
                }

                if (bResult && this.settingsCreatePDF.OpenPDFFileAfterCreation)
                {
                    // One file opens without asking and a count of zero leaves this false. With
                    // more than one file the user is asked first; for example, 3 files show the
                    // prompt with the count 3.
                    bool bOpenResult = (1 == lstTargetConvertedFiles.Count);

                    if (lstTargetConvertedFiles.Count > 1)
                    {
                        string strMessage = string.Format ( Strings.Msg_Info_OpenMultipleFilesAfterCreation, lstTargetConvertedFiles.Count );
                        bOpenResult = DialogResult.Yes == MessageBox.Show (strMessage, Strings.AddinFriendlyName, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    }

                    if (bOpenResult)
                    {
                        foreach (string s in lstTargetConvertedFiles)
                            Utilities.OpenDocument (s);
                    }
                }
            }
            return lstTargetConvertedFiles;
        }

        private void InitListConvertor (List<T> convertedList, SettingsCreatePDF settingsCreatePDF, string targetFolder)
        {
            this.convertedList = convertedList;
            this.settingsCreatePDF = settingsCreatePDF;
            this.targetFolder = targetFolder;
            this.cfi = null;
            this.multipleEmailsTo = this.settingsCreatePDF.GroupingPDF;
        }

        /// <summary>
        /// Convert item from list to PDF
        /// </summary>
        /// <param name="entity">list item to convert</param>
        /// <param name="index">index in list</param>
        /// <param name="bResult">flag that indicates if convert operation finish with success for all item until this item in list</param>
        /// <param name="targetPDFFullName">target PDF filename</param>
        /// <returns>false if the conversion of the list must stop</returns>
        protected virtual bool ConvertItem (T entity, int index, ref bool bResult, out string targetPDFFullName)
        {
            targetPDFFullName = null;

            string sourceFileName = this.GetSourceFileName (entity);

            // Starts as the source name without folder and extension, e.g. C:\Docs\Report.docx
            // gives Report; the copy below keeps that value for the portfolio member name.
            string targetPDFFileName = Path.GetFileNameWithoutExtension (sourceFileName);
            string sourceFileNameWithoutExtension = targetPDFFileName;

            // The shared settings object is overwritten for each item, so it always carries the
            // metadata of the item being converted.
            settingsCreatePDF.DocumentTitle = this.GetDocumentTitle (entity);
            settingsCreatePDF.DocumentSubject = this.GetDocumentSubject (entity);

            FileExistAction existAction = FileExistAction.Replace;

            if (string.IsNullOrEmpty (this.targetFolder))
            {
                // A single item or a grouped run produces one named output, so the user picks a
                // file name. Otherwise only a folder is chosen and each item keeps its own name.
                if (convertedList.Count == 1 || multipleEmailsTo != GroupingPDF.Off)
                {
                    targetPDFFileName = FileUtilities.ChoosePDFFileName (settingsCreatePDF, sourceFileName, out existAction);
                    if (string.IsNullOrEmpty (targetPDFFileName))
                        return false;

                    // The chosen file becomes the portfolio container, e.g. C:\Out\Pack.pdf gives
                    // Pack.pdf here and C:\Out as targetFolder below.
                    if (multipleEmailsTo == GroupingPDF.Portfolio)
                        targetPortfolioFilename = Path.GetFileName (targetPDFFileName);

                    targetFolder = Path.GetDirectoryName (targetPDFFileName);

                    if (!FileUtilities.ValidateAccessibleDirectory (ref targetFolder, settingsCreatePDF, sourceFileName))
                        return false;

                    //file name without target folder path
                    targetPDFFileName = multipleEmailsTo == GroupingPDF.Portfolio ? sourceFileNameWithoutExtension + ".pdf" : Path.GetFileName (targetPDFFileName);
                }
                else
                {
                    targetFolder = FileUtilities.ChooseDirectoryName (settingsCreatePDF, sourceFileName);
                    if (string.IsNullOrEmpty (targetFolder) || !FileUtilities.ValidateAccessibleDirectory (ref targetFolder, settingsCreatePDF, sourceFileName))
                        return false;
                }
            }

            // Ensures that no file path exceeds the length accepted by Windows
            if (!FileUtilities.ValidateFilePath(targetFolder, ref targetPDFFileName, true) || !FileUtilities.ValidateFilePath(FileUtilities.GetTempDirectoryPath(), ref targetPDFFileName, true))
            {
                if (convertedList.Count == 1)
                    MessageBox.Show(string.Format(Strings.Msg_Error_ExceedingWindowsMaxFilePathLimit), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            //prepare info about file that will be converted
            if (cfi == null || multipleEmailsTo == GroupingPDF.Off)
            {
                cfi = new ConvertedFileInfo(targetPDFFileName, targetFolder, targetPortfolioFilename, multipleEmailsTo);
                //first or last file existAction property depend of GroupingPDF
                if (convertedList.Count == 1 || multipleEmailsTo != GroupingPDF.Off)
                    cfi.FileExistAction = existAction;
                else
                    cfi.FileExistAction = FileExistAction.Replace;

                if (multipleEmailsTo == GroupingPDF.Portfolio)
                {
                    //first file will have full name with path otherwise source file path
                    cfi.TargetFullName = Path.Combine (cfi.TargetFolder, targetPortfolioFilename);
                }
            }
            else if (multipleEmailsTo == GroupingPDF.Portfolio)
            {
                // Later portfolio items keep the container's TargetFullName and only change the
                // member file name.
                cfi.SourceFileName = targetPDFFileName;
            }

            // True only for the final index, e.g. index 2 of a 3-item list.
            cfi.IsLastInPackage = (index == convertedList.Count - 1);

            string ext = Path.GetExtension(GetSourceFileName(entity));

            // Lowercased source extension, e.g. .DOCX becomes .docx; a null extension becomes an
            // empty string.
            cfi.TempFileExt = null != ext ? ext.ToLower() : string.Empty;

            // On success the reported path is replaced by cfi.TargetFullName. On failure the
            // override's own out value is kept and bResult is left as it was.
            if (ConvertListItemToPDF (entity, cfi, out targetPDFFullName))
            {
                targetPDFFullName = cfi.TargetFullName;
                bResult = true;
            }

            return true;
        }
    }
}
