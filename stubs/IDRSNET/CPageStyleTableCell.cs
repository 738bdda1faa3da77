// Stand-in for the iDRS SDK's table cell style.
namespace IDRSNET
{
    public class CPageStyleTableCell
    {
        public bool BottomBorder { get; internal set; }
        public int BottomBorderWidth { get; internal set; }
        public CIDRSColor BottomBorderColor { get; internal set; } = new CIDRSColor(0, 0, 0);
        public bool LeftBorder { get; internal set; }
        public int LeftBorderWidth { get; internal set; }
        public CIDRSColor LeftBorderColor { get; internal set; } = new CIDRSColor(0, 0, 0);
        public bool RightBorder { get; internal set; }
        public int RightBorderWidth { get; internal set; }
        public CIDRSColor RightBorderColor { get; internal set; } = new CIDRSColor(0, 0, 0);
        public bool TopBorder { get; internal set; }
        public int TopBorderWidth { get; internal set; }
        public CIDRSColor TopBorderColor { get; internal set; } = new CIDRSColor(0, 0, 0);
        public int LeftPadding { get; internal set; }
        public int RightPadding { get; internal set; }
        public CIDRSColor BackgroundColor { get; internal set; } = new CIDRSColor(255, 255, 255);
        public CellHorizontalAlignment HorizontalAlignment { get; internal set; }
        public CellVerticalAlignment VerticalAlignment { get; internal set; }
    }
}
