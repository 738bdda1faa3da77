// Stand-in for the iDRS SDK's font style.
namespace IDRSNET
{
    public class CPageStyleFont
    {
        public CPageFont PageFont { get; internal set; } = new CPageFont();
    }
}
