// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.PrintRange): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
namespace NetOffice.PowerPointApi
{
    public partial class PrintRange
    {
        public PrintRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public int Start { get; }

        public int End { get; }
    }
}
