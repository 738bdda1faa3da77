/*
 * Holds the PDF creation options shared by the Word, Excel, PowerPoint and Outlook settings
 * classes and sets their defaults in the constructor. SettingsBase loads and saves these options
 * under the "Settings" section. Title, subject, hyperlink base and data source are [NotStored], so
 * each session starts them afresh. CustomPageForms is a list, which is not a simple type, so it is
 * never stored.
 */
using System.Collections.Generic;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// The creation settings every host shares; each host has its own kind with its own options.
    /// </summary>
    public class SettingsCreatePDF : SettingsBase
    {
        public SettingsCreatePDF(ISettingsStorage storage) : base(storage)
        {
            // The list starts empty and is never saved, so forms added to it last only for the
            // session.
            CustomPageForms = new List<CustomPageForm>();
            // These defaults hold only until Load overwrites them with stored values, so Load has
            // to run after construction.
            OpenPDFFileAfterCreation = true;
            PromptForFilename = true;
            ConvertDocumentSummary = true;
            ConvertLinks = true;
            // PDFDataSource is not stored, so every session starts on the active document.
            PDFDataSource = PDFDataSource.ActiveDocument;
            GroupingPDF = GroupingPDF.Separate;
            TargetFolderType = PDFTargetFolderType.PDFTFOriginalFileFolder;
            DocumentOptimization = PdfOptimization.Default;
            // Downsampling defaults to 150 dpi for color and grayscale images and 300 dpi for
            // monochrome images.
            DownsampleDpiColor = 150;
            DownsampleDpiGrayscale = 150;
            DownsampleDpiMonochrome = 300;
            DownsampleTypeColor = DownsampleType.Bicubic;
            DownsampleTypeGrayscale = DownsampleType.Bicubic;
            DownsampleTypeMonochrome = DownsampleType.Bicubic;
            SubsetFonts = true;
            EmbedBaseFonts = false;
            OnEmbedFontsFails = FontEmbedFailAction.Warn;
            // Page numbers start at 1.
            OpenPageNumber = 1;
        }

        public bool CreationSecure { get; set; }
        public bool CreationPDFA { get; set; }
        public bool CreationTaggedPDF { get; set; }
        public bool OpenPDFFileAfterCreation { get; set; }
        public bool PromptForFilename { get; set; }
        public bool ConvertDocumentSummary { get; set; }
        public bool ConvertLinks { get; set; }

        /// <summary>
        /// The author is kept between sessions, while the title, subject and hyperlink base below
        /// are not.
        /// </summary>
        public string DocumentAuthor { get; set; }
        [NotStored]
        public string DocumentTitle { get; set; }
        [NotStored]
        public string DocumentSubject { get; set; }
        [NotStored]
        public string DocumentHyperlinkBase { get; set; }

        [NotStored]
        public PDFDataSource PDFDataSource { get; set; }
        public GroupingPDF GroupingPDF { get; set; }

        public PDFTargetFolderType TargetFolderType { get; set; }
        /// <summary>The folder chosen for PDFTFSpecificFolder.</summary>
        public string SpecificFolder { get; set; }
        /// <summary>The folder of the last PDF made, for PDFTFRecentFolder.</summary>
        public string RecentFolder { get; set; }

        public PdfOptimization DocumentOptimization { get; set; }
        public int DownsampleDpiColor { get; set; }
        public int DownsampleDpiGrayscale { get; set; }
        public int DownsampleDpiMonochrome { get; set; }
        public DownsampleType DownsampleTypeColor { get; set; }
        public DownsampleType DownsampleTypeGrayscale { get; set; }
        public DownsampleType DownsampleTypeMonochrome { get; set; }
        /// <summary>
        /// No default is set for these three, so each one holds its enum's zero value until Load
        /// supplies a stored one.
        /// </summary>
        public ImageEncoder ColorCompression { get; set; }
        public ImageEncoder GrayscaleCompression { get; set; }
        public ImageEncoder MonochromeCompression { get; set; }

        public bool SubsetFonts { get; set; }
        public bool EmbedAllFonts { get; set; }
        public bool NotEmbedFonts { get; set; }
        public FontEmbedFailAction OnEmbedFontsFails { get; set; }
        public bool EmbedBaseFonts { get; set; }

        /// <summary>
        /// Layout and zoom also start at their enum zero values.
        /// </summary>
        public PageView DocumentLayout { get; set; }
        public PageZoom DocumentZoom { get; set; }
        public int OpenPageNumber { get; set; }

        public List<CustomPageForm> CustomPageForms { get; private set; }
    }
}
