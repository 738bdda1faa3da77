// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.PrintRanges): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
using System.Collections.Generic;

namespace NetOffice.PowerPointApi
{
    public partial class PrintRanges
    {
        private readonly List<PrintRange> ranges = new List<PrintRange>();

        public int Count => ranges.Count;

        public PrintRange Add(int start, int end)
        {
            var range = new PrintRange(start, end);
            ranges.Add(range);
            return range;
        }
    }
}
