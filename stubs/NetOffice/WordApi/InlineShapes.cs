// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.InlineShapes); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class InlineShapes : NetOffice.ComCollection<InlineShape>
    {
        public InlineShapes() { }

        internal InlineShapes(IEnumerable<InlineShape> items) : base(items) { }

    }
}
