// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi._Document): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public partial class _Document
    {
        public void ExportAsFixedFormat(string outputFileName, WdExportFormat exportFormat, bool openAfterExport,
            WdExportOptimizeFor optimizeFor, WdExportRange range, int from, int to, WdExportItem item)
        {
            StandInExport.WritePdf(FullName, outputFileName);
        }
    }
}
