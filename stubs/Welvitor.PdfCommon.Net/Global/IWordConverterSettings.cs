// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public interface IWordConverterSettings : IConverterSettings
{
    void SetLinks(bool convertLinks);
    void SetBookmarks(bool headingsToBookmarks);
}
