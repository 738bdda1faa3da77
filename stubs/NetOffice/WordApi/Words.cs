// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Words); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Words : NetOffice.ComCollection<Range>
    {
        public Words() { }

        internal Words(IEnumerable<Range> items) : base(items) { }

    }
}
