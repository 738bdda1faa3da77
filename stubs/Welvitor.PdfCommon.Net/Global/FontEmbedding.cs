// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum FontEmbedding
{
    No = 0,
    Embed = 1,
    Subset = 2
}
