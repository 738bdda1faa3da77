// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum EditPermission
{
    NotAllowed = 0,
    FillForms = 1,
    Comments = 2,
    AnyExceptExtract = 3
}
