// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Shapes); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Shapes : NetOffice.ComCollection<Shape>
    {
        public Shapes() { }

        internal Shapes(IEnumerable<Shape> items) : base(items) { }

    }
}
