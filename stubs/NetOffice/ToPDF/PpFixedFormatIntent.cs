// Stand-in for the NetOffice Office wrapper: the PowerPointApi enum 031_ToPDF uses.
namespace NetOffice.PowerPointApi.Enums
{
    public enum PpFixedFormatIntent
    {
        ppFixedFormatIntentPrint = 2
    }
}
