// Stand-in for the PDF engine the add-in drives (native, not in the tree).
/// <summary>What Print does when the target PDF exists.</summary>
public enum FileExistAction
{
    Overwrite = 0,
    Append = 1,
    OverwriteOnSourceDocs = 2,
    AppendOnSourceDocs = 3,
    Replace = Overwrite
}
