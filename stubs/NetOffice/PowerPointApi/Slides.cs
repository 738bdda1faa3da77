// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Slides); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.PowerPointApi
{
    public partial class Slides : NetOffice.ComCollection<Slide>
    {
        internal Slides(IEnumerable<Slide> slides) : base(slides) { }
    }
}
