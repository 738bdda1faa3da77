// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum PdfCompliance
{
    Normal = 0,
    PdfA = 1
}
