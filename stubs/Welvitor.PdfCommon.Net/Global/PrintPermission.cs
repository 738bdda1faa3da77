// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum PrintPermission
{
    NotAllowed = 0,
    LowResolution = 1,
    HighResolution = 2
}
