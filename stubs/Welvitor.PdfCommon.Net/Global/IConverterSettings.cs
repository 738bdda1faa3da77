// Stand-in for the PDF engine the add-in drives (native, not in the tree).
/// <summary>The settings of one conversion; Print honours those a PDF writer can.</summary>
public interface IConverterSettings
{
    CPrintProviderType SettingsType();
    void LoadOptionsFromFile(string fileName);
    void SetFileName(string fileName);
    void SetFileExistAction(FileExistAction action);
    void SetPortfolioFileName(string fileName);
    void SetAttachOriginalFile(string tempFolder);
    void SetDocumentEncryption(EncryptionLevel level);
    void SetUserPassword(string password);
    void SetOwnerPassword(string password);
    void SetAllowScreenReaderAccess(EnabledState state);
    void SetAllowEdit(EditPermission permission);
    void SetAllowCopyContent(EnabledState state);
    void SetAllowPrint(PrintPermission permission);
    void SetTaggedModeState(EnabledState state);
    void SetSaveAs(PdfCompliance compliance);
    void SetAuthor(string author);
    void SetTitle(string title);
    void SetSubject(string subject);
    void SetHyperlinkBase(string hyperlinkBase);
    void SetPdfConversionOptimize(PdfOptimization optimization);
    void SetColorDownsampleDPI(int dpi);
    void SetColorDownsampleType(DownsampleType type);
    void SetColorEncoder(ImageEncoder encoder);
    void SetGrayDownsampleDPI(int dpi);
    void SetGrayDownsampleType(DownsampleType type);
    void SetGrayEncoder(ImageEncoder encoder);
    void SetMonoDownsampleDPI(int dpi);
    void SetMonoDownsampleType(DownsampleType type);
    void SetMonoEncoder(ImageEncoder encoder);
    void SetFontOptimization(FontEmbedding embedding);
    void SetActionIfFontEmbedFailed(FontEmbedFailAction action);
    void SetEmbedBase14FontsState(EnabledState state);
    void SetPageView(PageView view);
    void SetPageZoom(PageZoom zoom);
    void SetPageNumber(int pageNumber);
}
