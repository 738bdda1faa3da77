// Stand-in for the iDRS SDK's text element (a character and its style).
namespace IDRSNET
{
    public class CPageTextElement
    {
        public string TextValue { get; internal set; }

        public CPageStyleTextElement Style { get; internal set; }
    }
}
