// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi.Sheets); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.ExcelApi
{
    public partial class Sheets : NetOffice.ComCollection<Worksheet>
    {
        internal Sheets(IEnumerable<Worksheet> sheets) : base(sheets) { }
    }
}
