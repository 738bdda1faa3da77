// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Endnote); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public partial class Endnote : NetOffice.COMObject
    {
        public Range Reference { get; internal set; }

        public Range Range { get; internal set; }
    }
}
