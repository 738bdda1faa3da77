// Stand-in for the PDF engine the add-in drives (native, not in the tree).
using Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing;

namespace Welvitor.PdfCommon.Net.Engine
{
    /// <summary>
    /// Holds what the caller set; Converter.Print reads it. One class serves every provider.
    /// </summary>
    public class ConverterSettings : IWordConverterSettings, IExcelConverterSettings, IPowerPointConverterSettings, IOutlookConverterSettings
    {
        private readonly CPrintProviderType providerType;

        public ConverterSettings(CPrintProviderType providerType)
        {
            this.providerType = providerType;
            PageNumber = 1;
        }

        public string FileName { get; private set; }
        public FileExistAction FileExistAction { get; private set; }
        public string PortfolioFileName { get; private set; }
        public string AttachOriginalFileFolder { get; private set; }
        public EncryptionLevel Encryption { get; private set; }
        public string UserPassword { get; private set; }
        public string OwnerPassword { get; private set; }
        public EnabledState AllowScreenReaderAccess { get; private set; }
        public EditPermission AllowEdit { get; private set; }
        public EnabledState AllowCopyContent { get; private set; }
        public PrintPermission AllowPrint { get; private set; }
        public EnabledState TaggedMode { get; private set; }
        public PdfCompliance Compliance { get; private set; }
        public string Author { get; private set; }
        public string Title { get; private set; }
        public string Subject { get; private set; }
        public string HyperlinkBase { get; private set; }
        public PdfOptimization Optimization { get; private set; }
        public int ColorDownsampleDpi { get; private set; }
        public DownsampleType ColorDownsampleType { get; private set; }
        public ImageEncoder ColorEncoder { get; private set; }
        public int GrayDownsampleDpi { get; private set; }
        public DownsampleType GrayDownsampleType { get; private set; }
        public ImageEncoder GrayEncoder { get; private set; }
        public int MonoDownsampleDpi { get; private set; }
        public DownsampleType MonoDownsampleType { get; private set; }
        public ImageEncoder MonoEncoder { get; private set; }
        public FontEmbedding FontEmbedding { get; private set; }
        public FontEmbedFailAction FontEmbedFailAction { get; private set; }
        public EnabledState EmbedBase14Fonts { get; private set; }
        public PageView PageView { get; private set; }
        public PageZoom PageZoom { get; private set; }
        public int PageNumber { get; private set; }
        public bool Links { get; private set; }
        public bool Bookmarks { get; private set; }
        public int FrameSlides { get; private set; }
        public enSlidesLayout SlidesLayout { get; private set; }
        public SheetsLayout SheetsLayout { get; private set; }
        public string OptionsFileName { get; private set; }

        public CPrintProviderType SettingsType() { return providerType; }
        public void LoadOptionsFromFile(string fileName) { OptionsFileName = fileName; }
        public void SetFileName(string fileName) { FileName = fileName; }
        public void SetFileExistAction(FileExistAction action) { FileExistAction = action; }
        public void SetPortfolioFileName(string fileName) { PortfolioFileName = fileName; }
        public void SetAttachOriginalFile(string tempFolder) { AttachOriginalFileFolder = tempFolder; }
        public void SetDocumentEncryption(EncryptionLevel level) { Encryption = level; }
        public void SetUserPassword(string password) { UserPassword = password; }
        public void SetOwnerPassword(string password) { OwnerPassword = password; }
        public void SetAllowScreenReaderAccess(EnabledState state) { AllowScreenReaderAccess = state; }
        public void SetAllowEdit(EditPermission permission) { AllowEdit = permission; }
        public void SetAllowCopyContent(EnabledState state) { AllowCopyContent = state; }
        public void SetAllowPrint(PrintPermission permission) { AllowPrint = permission; }
        public void SetTaggedModeState(EnabledState state) { TaggedMode = state; }
        public void SetSaveAs(PdfCompliance compliance) { Compliance = compliance; }
        public void SetAuthor(string author) { Author = author; }
        public void SetTitle(string title) { Title = title; }
        public void SetSubject(string subject) { Subject = subject; }
        public void SetHyperlinkBase(string hyperlinkBase) { HyperlinkBase = hyperlinkBase; }
        public void SetPdfConversionOptimize(PdfOptimization optimization) { Optimization = optimization; }
        public void SetColorDownsampleDPI(int dpi) { ColorDownsampleDpi = dpi; }
        public void SetColorDownsampleType(DownsampleType type) { ColorDownsampleType = type; }
        public void SetColorEncoder(ImageEncoder encoder) { ColorEncoder = encoder; }
        public void SetGrayDownsampleDPI(int dpi) { GrayDownsampleDpi = dpi; }
        public void SetGrayDownsampleType(DownsampleType type) { GrayDownsampleType = type; }
        public void SetGrayEncoder(ImageEncoder encoder) { GrayEncoder = encoder; }
        public void SetMonoDownsampleDPI(int dpi) { MonoDownsampleDpi = dpi; }
        public void SetMonoDownsampleType(DownsampleType type) { MonoDownsampleType = type; }
        public void SetMonoEncoder(ImageEncoder encoder) { MonoEncoder = encoder; }
        public void SetFontOptimization(FontEmbedding embedding) { FontEmbedding = embedding; }
        public void SetActionIfFontEmbedFailed(FontEmbedFailAction action) { FontEmbedFailAction = action; }
        public void SetEmbedBase14FontsState(EnabledState state) { EmbedBase14Fonts = state; }
        public void SetPageView(PageView view) { PageView = view; }
        public void SetPageZoom(PageZoom zoom) { PageZoom = zoom; }
        public void SetPageNumber(int pageNumber) { PageNumber = pageNumber; }
        public void SetLinks(bool convertLinks) { Links = convertLinks; }
        public void SetBookmarks(bool bookmarks) { Bookmarks = bookmarks; }
        public void SetFrameSlides(int frameSlides) { FrameSlides = frameSlides; }
        public void SetLayout(enSlidesLayout layout) { SlidesLayout = layout; }
        public void SetSheetsLayout(SheetsLayout layout) { SheetsLayout = layout; }
    }
}
