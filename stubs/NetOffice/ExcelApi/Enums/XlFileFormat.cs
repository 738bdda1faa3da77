// Stand-in for the NetOffice Office wrapper: the enum NetOffice.ExcelApi.Enums.XlFileFormat.
namespace NetOffice.ExcelApi.Enums
{
    public enum XlFileFormat
    {
        xlCSV = 6,
        xlTextWindows = 20,
        xlOpenXMLWorkbook = 51,
        xlWorkbookDefault = 51
    }
}
