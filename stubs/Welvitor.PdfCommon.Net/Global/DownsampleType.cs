// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum DownsampleType
{
    None = 0,
    Average = 1,
    Subsample = 2,
    Bicubic = 3
}
