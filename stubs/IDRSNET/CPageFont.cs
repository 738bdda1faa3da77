// Stand-in for the iDRS SDK's font.
namespace IDRSNET
{
    public class CPageFont
    {
        public string FontFamilyName { get; internal set; } = "Arial";
    }
}
