// Stand-in for the iDRS SDK's paragraph group.
namespace IDRSNET
{
    public class CPageParagraphsGroup
    {
        public CIDRSObjArray<CPageParagraph> Paragraphs { get; } = new CIDRSObjArray<CPageParagraph>();
    }
}
