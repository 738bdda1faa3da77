// Stand-in for the iDRS SDK's text element style; the stand-in engine gives the default style.
namespace IDRSNET
{
    public class CPageStyleTextElement
    {
        public CIDRSColor ForegroundColor { get; internal set; } = new CIDRSColor(0, 0, 0);

        public CPageStyleFont FontStyle { get; internal set; } = new CPageStyleFont();

        public bool Underlined { get; internal set; }

        public bool Bold { get; internal set; }

        public bool Italic { get; internal set; }
    }
}
