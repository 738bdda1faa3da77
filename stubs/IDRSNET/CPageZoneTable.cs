// Stand-in for the iDRS SDK's table zone view of a page zone (the stand-in engine finds no tables).
namespace IDRSNET
{
    public class CPageZoneTable
    {
        private readonly CPageZone m_objZone;

        public CPageZoneTable(CPageZone argZone)
        {
            m_objZone = argZone;
        }

        public CIDRSObjArray<CPageTableCell> Cells => m_objZone.Cells;
    }
}
