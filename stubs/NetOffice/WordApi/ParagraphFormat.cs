// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.ParagraphFormat); Office is the host program, state is kept in memory.
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public partial class ParagraphFormat : NetOffice.COMObject
    {
        internal ParagraphFormat(int outlineLevel)
        {
            OutlineLevel = (WdOutlineLevel)outlineLevel;
            LineSpacing = DocumentModel.LineHeight;
        }

        public WdOutlineLevel OutlineLevel { get; set; }

        public float LineSpacing { get; set; }

        public float LineUnitBefore { get; set; }

        public float LineUnitAfter { get; set; }
    }
}
