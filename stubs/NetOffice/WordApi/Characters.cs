// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Characters); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Characters : NetOffice.ComCollection<Range>
    {
        public Characters() { }

        internal Characters(IEnumerable<Range> items) : base(items) { }

    }
}
