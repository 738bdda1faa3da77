// Stand-in for the iDRS SDK's page zone; a text zone holds its paragraph groups.
namespace IDRSNET
{
    public class CPageZone
    {
        public ZoneType ZoneType { get; internal set; }

        internal CIDRSObjArray<CPageParagraphsGroup> ParagraphsGroups { get; } = new CIDRSObjArray<CPageParagraphsGroup>();

        internal CIDRSObjArray<CPageTableCell> Cells { get; } = new CIDRSObjArray<CPageTableCell>();
    }
}
