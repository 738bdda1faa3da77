// Stand-in for the NetOffice Office wrapper: the PowerPointApi enum 031_ToPDF uses.
namespace NetOffice.PowerPointApi.Enums
{
    public enum PpFixedFormatType
    {
        ppFixedFormatTypePDF = 2
    }
}
