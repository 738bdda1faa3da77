// Stand-in for the iDRS SDK's detected document corners.
using System.Drawing;

namespace IDRSNET
{
    public class CPerspectiveCorners
    {
        public Point TopLeft { get; set; }
        public Point TopRight { get; set; }
        public Point BottomRight { get; set; }
        public Point BottomLeft { get; set; }
    }
}
