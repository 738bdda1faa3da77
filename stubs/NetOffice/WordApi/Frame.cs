// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Frame); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public partial class Frame : NetOffice.COMObject
    {
        public Range Range { get; internal set; }
    }
}
