// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum PageView
{
    Default = 0,
    SinglePage = 1,
    OneColumn = 2,
    TwoColumnLeft = 3,
    TwoColumnRight = 4
}
