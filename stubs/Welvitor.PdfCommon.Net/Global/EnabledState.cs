// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum EnabledState
{
    Disabled = 0,
    Enabled = 1
}
