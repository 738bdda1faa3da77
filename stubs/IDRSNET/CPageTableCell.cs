// Stand-in for the iDRS SDK's table cell.
namespace IDRSNET
{
    public class CPageTableCell
    {
        public int RowIndex { get; internal set; }
        public int ColSpan { get; internal set; } = 1;
        public int RowSpan { get; internal set; } = 1;
        public CPageStyleTableCell CellStyle { get; internal set; } = new CPageStyleTableCell();
        public CIDRSObjArray<CPageTextLine> TextLines { get; } = new CIDRSObjArray<CPageTextLine>();
    }
}
