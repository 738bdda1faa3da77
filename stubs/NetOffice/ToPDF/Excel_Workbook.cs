// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi._Workbook): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
using NetOffice.ExcelApi.Enums;

namespace NetOffice.ExcelApi
{
    public partial class _Workbook
    {
        public void ExportAsFixedFormat(XlFixedFormatType type, object filename)
        {
            StandInExport.WritePdf(FullName, (string)filename);
        }
    }
}
