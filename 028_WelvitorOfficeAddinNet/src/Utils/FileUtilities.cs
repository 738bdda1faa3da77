using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Wrappers;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// Target file and folder choice (asked or from the settings), temp folders and file name checks.
    /// </summary>
    public static class FileUtilities
    {
        private const int MaxPath = 260;

        public static string GetTempDirectoryPath()
        {
            string path = Path.Combine(Path.GetTempPath(), "WelvitorOfficeAddin");
            Directory.CreateDirectory(path);
            return path;
        }

        public static string CreateTempDirectory()
        {
            string path = Path.Combine(GetTempDirectoryPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetDefaultFormatDoc(OfficeVersion version)
        {
            return version >= OfficeVersion.Office2007 ? ".docx" : ".doc";
        }

        /// <summary>
        /// The folder the settings' target folder type names for a source file.
        /// </summary>
        public static string GetInitialDirectory(SettingsCreatePDF settings, string sourceFileName)
        {
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            switch (settings.TargetFolderType)
            {
                case PDFTargetFolderType.PDFTFSpecificFolder:
                    return Directory.Exists(settings.SpecificFolder) ? settings.SpecificFolder : personal;
                case PDFTargetFolderType.PDFTFRecentFolder:
                    return Directory.Exists(settings.RecentFolder) ? settings.RecentFolder : personal;
                case PDFTargetFolderType.PDFTFOriginalFileFolder:
                    string folder = string.IsNullOrEmpty(sourceFileName) || !Path.IsPathRooted(sourceFileName) ? null : Path.GetDirectoryName(sourceFileName);
                    return Directory.Exists(folder) ? folder : personal;
                default:
                    return personal;
            }
        }

        /// <summary>
        /// The PDF's full name: asked in a save dialog when the settings say so, else in the initial folder.
        /// When that file exists, the user chooses to replace it or append to it (existAction). Empty when
        /// the user cancels.
        /// </summary>
        public static string ChoosePDFFileName(SettingsCreatePDF settings, string sourceFileName, out FileExistAction existAction)
        {
            existAction = FileExistAction.Replace;
            string initialDirectory = GetInitialDirectory(settings, sourceFileName);
            string fileName = EscapeInvalidFilePath(Path.GetFileNameWithoutExtension(sourceFileName ?? string.Empty), "_");
            if (string.IsNullOrEmpty(fileName))
                fileName = "Document";
            fileName += ".pdf";

            string result;
            if (settings.PromptForFilename)
            {
                using (var dialog = new SaveFileDialog { InitialDirectory = initialDirectory, FileName = fileName, Filter = "PDF (*.pdf)|*.pdf", DefaultExt = ".pdf", OverwritePrompt = false })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return string.Empty;
                    result = dialog.FileName;
                }
            }
            else
            {
                result = Path.Combine(initialDirectory, fileName);
            }
            if (File.Exists(result))
            {
                switch (MessageBox.Show(string.Format(Strings.Msg_Info_FileExistsReplaceOrAppend, result), Strings.AddinFriendlyName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        existAction = FileExistAction.Append;
                        break;
                    default:
                        return string.Empty;
                }
            }
            settings.RecentFolder = Path.GetDirectoryName(result);
            return result;
        }

        /// <summary>
        /// The folder for several PDFs: asked when the settings say so, else the initial folder.
        /// </summary>
        public static string ChooseDirectoryName(SettingsCreatePDF settings, string sourceFileName)
        {
            string initialDirectory = GetInitialDirectory(settings, sourceFileName);
            if (!settings.PromptForFilename)
                return initialDirectory;
            using (var dialog = new FolderBrowserDialog { SelectedPath = initialDirectory })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return string.Empty;
                settings.RecentFolder = dialog.SelectedPath;
                return dialog.SelectedPath;
            }
        }

        public static string[] ChooseFileInOpenFileDialog(SettingsCreatePDF settings, string fileName, string defaultExt, string filter)
        {
            using (var dialog = new OpenFileDialog { InitialDirectory = GetInitialDirectory(settings, fileName), FileName = fileName, DefaultExt = defaultExt, Filter = filter, Multiselect = true })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : new string[0];
            }
        }

        /// <summary>
        /// True when a file can be written in the folder; else tells the user and returns false.
        /// </summary>
        public static bool ValidateAccessibleDirectory(ref string folder, SettingsCreatePDF settings, string sourceFileName)
        {
            try
            {
                string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, e.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Replaces characters a file name may not hold, gives the name the ".pdf" extension when asked
        /// (pdfExtension) and tells whether the full path stays under the Windows path limit.
        /// </summary>
        public static bool ValidateFilePath(string folder, ref string fileName, bool pdfExtension)
        {
            fileName = EscapeInvalidFilePath(fileName, "_");
            if (pdfExtension && !string.IsNullOrEmpty(fileName) && !fileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                fileName += ".pdf";
            return Path.Combine(folder ?? string.Empty, fileName ?? string.Empty).Length < MaxPath;
        }

        public static string EscapeInvalidFilePath(string fileName, string replacement)
        {
            if (fileName == null)
                return null;
            return Path.GetInvalidFileNameChars().Concat(new[] { ':', '\\', '/', '*', '?', '"', '<', '>', '|' }).Distinct()
                .Aggregate(fileName, (name, c) => name.Replace(c.ToString(), replacement));
        }
    }
}
