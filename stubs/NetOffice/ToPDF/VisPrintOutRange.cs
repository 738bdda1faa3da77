// Stand-in for the NetOffice Office wrapper: the VisioApi enum 031_ToPDF uses.
namespace NetOffice.VisioApi.Enums
{
    public enum VisPrintOutRange
    {
        visPrintAll = 0
    }
}
