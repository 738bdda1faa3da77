// Stand-in for the NetOffice Office wrapper: the MSProjectApi enum 031_ToPDF uses.
namespace NetOffice.MSProjectApi.Enums
{
    public enum PjDocExportType
    {
        pjPDF = 0
    }
}
