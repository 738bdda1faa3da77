// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.TextFrame); Office is the host program, state is kept in memory.
namespace NetOffice.PowerPointApi
{
    public partial class TextFrame : NetOffice.COMObject
    {
        internal TextFrame(string text)
        {
            TextRange = new TextRange { Text = text };
        }

        public TextRange TextRange { get; private set; }
    }
}
