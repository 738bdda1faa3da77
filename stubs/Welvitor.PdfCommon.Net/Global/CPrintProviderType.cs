// Stand-in for the PDF engine the add-in drives (native, not in the tree).
/// <summary>Which print provider a converter uses, chosen from its source.</summary>
public enum CPrintProviderType
{
    GENERIC_PRINT_PROVIDER = 0,
    WORD_PRINT_PROVIDER = 1,
    EXCEL_PRINT_PROVIDER = 2,
    PPT_PRINT_PROVIDER = 3,
    Outlook = 4,
    FILE_PRINT_PROVIDER = 5
}
