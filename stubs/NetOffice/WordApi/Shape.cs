// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Shape); Office is the host program, state is kept in memory.
using NetOffice.OfficeApi.Enums;

namespace NetOffice.WordApi
{
    public partial class Shape : NetOffice.COMObject
    {
        public MsoShapeType Type { get; internal set; }

        public TextFrame TextFrame { get; internal set; }

        public Range Anchor { get; internal set; }

        public float Left { get; internal set; }

        public float Top { get; internal set; }

        public float Width { get; internal set; }

        public float Height { get; internal set; }

        public void Select()
        {
            if (Anchor != null)
                Anchor.Select();
        }
    }
}
