// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Footnotes); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Footnotes : NetOffice.ComCollection<Footnote>
    {
        public Footnotes() { }

        internal Footnotes(IEnumerable<Footnote> items) : base(items) { }

    }
}
