/*
 * Identifies the product that a license is checked against, numbered 0 through 2.
 */
namespace LibLicense.Enums
{
    public enum ProductTypes
    {
        ExcelDiff_V5 = 0,
        ExcelDiffMerge=1,
        ToPDF=2
    }
}
