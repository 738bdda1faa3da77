// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Frames); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Frames : NetOffice.ComCollection<Frame>
    {
        public Frames() { }

        internal Frames(IEnumerable<Frame> items) : base(items) { }

    }
}
