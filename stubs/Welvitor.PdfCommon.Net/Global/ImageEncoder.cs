// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum ImageEncoder
{
    Auto = 0,
    Jpeg = 1,
    Zip = 2,
    Ccitt = 3,
    None = 4
}
