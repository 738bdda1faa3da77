// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Hyperlinks); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Hyperlinks : NetOffice.ComCollection<Hyperlink>
    {
        public Hyperlinks() { }

        internal Hyperlinks(IEnumerable<Hyperlink> items) : base(items) { }

    }
}
