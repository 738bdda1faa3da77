// Stand-in for the iDRS SDK's cell horizontal alignment (order as CHtmlOutput indexes it).
namespace IDRSNET
{
    public enum CellHorizontalAlignment
    {
        haAuto = 0,
        haLeft = 1,
        haRight = 2,
        haJustify = 3,
        haCenter = 4,
        haChar = 5,
    }
}
