// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Shape); Office is the host program, state is kept in memory.
using NetOffice.OfficeApi.Enums;

namespace NetOffice.PowerPointApi
{
    public partial class Shape : NetOffice.COMObject
    {
        internal Shape(string text)
        {
            TextFrame = new TextFrame(text);
        }

        public MsoTriState HasTextFrame
        {
            get { return MsoTriState.msoTrue; }
        }

        public TextFrame TextFrame { get; private set; }
    }
}
