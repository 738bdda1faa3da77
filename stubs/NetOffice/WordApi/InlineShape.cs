// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.InlineShape); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public partial class InlineShape : NetOffice.COMObject
    {
        public Hyperlink Hyperlink { get; internal set; }

        public Range Range { get; internal set; }

        public float Width { get; internal set; }

        public float Height { get; internal set; }
    }
}
