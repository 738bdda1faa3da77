// Stand-in for the NetOffice Office wrapper: the WordApi enums 031_ToPDF uses.
namespace NetOffice.WordApi.Enums
{
    public enum WdExportOptimizeFor
    {
        wdExportOptimizeForPrint = 0
    }
}
