// Stand-in for the iDRS SDK's cell vertical alignment (order as CHtmlOutput indexes it).
namespace IDRSNET
{
    public enum CellVerticalAlignment
    {
        vaAuto = 0,
        vaTop = 1,
        vaMiddle = 2,
        vaBottom = 3,
        vaBaseLine = 4,
    }
}
