// Stand-in for the iDRS SDK's text line.
namespace IDRSNET
{
    public class CPageTextLine
    {
        public CIDRSObjArray<CPageWord> Words { get; } = new CIDRSObjArray<CPageWord>();
    }
}
