// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum enSlidesLayout
{
    SingleSlides = 0,
    TwoSlideHandouts = 1,
    SixSlideHandouts = 2,
    Notes = 3
}
