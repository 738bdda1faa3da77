// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.TextRange); Office is the host program, state is kept in memory.
namespace NetOffice.PowerPointApi
{
    public partial class TextRange : NetOffice.COMObject
    {
        public string Text { get; set; }
    }
}
