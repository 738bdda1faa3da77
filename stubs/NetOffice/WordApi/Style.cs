// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Style); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public partial class Style : NetOffice.COMObject
    {
        internal Style(string name, int outlineLevel)
        {
            NameLocal = name;
            ParagraphFormat = new ParagraphFormat(outlineLevel);
        }

        public string NameLocal { get; private set; }

        public ParagraphFormat ParagraphFormat { get; private set; }
    }
}
