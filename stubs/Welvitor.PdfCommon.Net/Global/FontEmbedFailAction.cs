// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum FontEmbedFailAction
{
    Warn = 0,
    Ignore = 1,
    Cancel = 2
}
