// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum PageZoom
{
    Default = 0,
    FitPage = 1,
    FitWidth = 2,
    ActualSize = 3
}
