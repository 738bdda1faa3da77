// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Footnote); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public partial class Footnote : NetOffice.COMObject
    {
        public Range Reference { get; internal set; }

        public Range Range { get; internal set; }
    }
}
