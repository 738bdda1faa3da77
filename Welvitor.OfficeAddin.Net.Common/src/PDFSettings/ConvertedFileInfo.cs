using System;
using System.IO;
using Welvitor.OfficeAddin.Net.Common.Enums;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// One target PDF (or portfolio) of a conversion: where it goes, and the temp folder in which the
    /// source copy and the PDF are made before the PDF is moved to its target.
    /// </summary>
    public class ConvertedFileInfo
    {
        private string tempFullName;

        public ConvertedFileInfo(string targetFileName, string targetFolder, string targetPortfolioFileName, GroupingPDF multipleEmailsTo)
        {
            TargetFolder = targetFolder;
            TargetFullName = Path.Combine(targetFolder ?? string.Empty, targetFileName ?? string.Empty);
            SourceFileName = targetFileName;
            TargetPortfolioFileName = Path.GetFileName(targetPortfolioFileName ?? string.Empty);
            MultipleEmailsTo = multipleEmailsTo;
            FileExistAction = FileExistAction.Replace;
            TempFolder = Path.Combine(Path.GetTempPath(), "WelvitorOfficeAddin", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TempFolder);
        }

        public string TargetFolder { get; set; }

        public string TargetFullName { get; set; }

        /// <summary>File name of the current item's PDF (items of a portfolio each have their own).</summary>
        public string SourceFileName { get; set; }

        public string TargetPortfolioFileName { get; private set; }

        public GroupingPDF MultipleEmailsTo { get; private set; }

        public FileExistAction FileExistAction { get; set; }

        public bool IsLastInPackage { get; set; }

        public string TempFolder { get; private set; }

        /// <summary>Extension of the temp copy of the source, with its dot.</summary>
        public string TempFileExt { get; set; }

        /// <summary>The temp copy of the source that is converted.</summary>
        public string TempFullName
        {
            get { return tempFullName ?? Path.Combine(TempFolder, Path.GetFileNameWithoutExtension(SourceFileName) + TempFileExt); }
            set { tempFullName = value; }
        }

        /// <summary>A temp file Outlook wrote that is deleted later, when Outlook lets it go.</summary>
        public string OutlookTempFileName { get; set; }

        public string TargetTempFileName
        {
            get { return Path.Combine(TempFolder, Path.GetFileName(SourceFileName)); }
        }

        /// <summary>The portfolio is made in a folder of its own: its name may be an item's name too.</summary>
        public string TargetTempPortfolioFileName
        {
            get
            {
                string folder = Path.Combine(TempFolder, "Portfolio");
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, TargetPortfolioFileName);
            }
        }
    }
}
