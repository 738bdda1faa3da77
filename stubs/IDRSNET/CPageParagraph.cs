// Stand-in for the iDRS SDK's paragraph.
namespace IDRSNET
{
    public class CPageParagraph
    {
        public CIDRSObjArray<CPageTextLine> TextLines { get; } = new CIDRSObjArray<CPageTextLine>();
    }
}
