// Stand-in for the NetOffice Office wrapper: the ExcelApi enum 031_ToPDF uses.
namespace NetOffice.ExcelApi.Enums
{
    public enum XlFixedFormatType
    {
        xlTypePDF = 0
    }
}
