// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum PdfOptimization
{
    Default = 0,
    Web = 1,
    Print = 2,
    Prepress = 3
}
