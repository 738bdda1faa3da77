// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public interface IPowerPointConverterSettings : IConverterSettings
{
    void SetLinks(bool convertLinks);
    void SetBookmarks(bool addBookmarks);
    void SetFrameSlides(int frameSlides);
    void SetLayout(enSlidesLayout layout);
}
