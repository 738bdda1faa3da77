// Stand-in for the iDRS SDK's word: one text element per character.
namespace IDRSNET
{
    public class CPageWord
    {
        public CIDRSObjArray<CPageTextElement> TextElements { get; } = new CIDRSObjArray<CPageTextElement>();
    }
}
