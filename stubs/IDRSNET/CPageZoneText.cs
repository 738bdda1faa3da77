// Stand-in for the iDRS SDK's text zone view of a page zone.
namespace IDRSNET
{
    public class CPageZoneText
    {
        private readonly CPageZone m_objZone;

        public CPageZoneText(CPageZone argZone)
        {
            m_objZone = argZone;
        }

        public CIDRSObjArray<CPageParagraphsGroup> ParagraphsGroups => m_objZone.ParagraphsGroups;
    }
}
