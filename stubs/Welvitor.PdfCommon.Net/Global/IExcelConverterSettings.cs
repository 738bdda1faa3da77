// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public interface IExcelConverterSettings : IConverterSettings
{
    void SetLinks(bool convertLinks);
    void SetBookmarks(bool sheetsToBookmarks);
    void SetSheetsLayout(Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing.SheetsLayout layout);
}
