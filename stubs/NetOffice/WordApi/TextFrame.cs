// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.TextFrame); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public partial class TextFrame : NetOffice.COMObject
    {
        public Range TextRange { get; internal set; }
    }
}
