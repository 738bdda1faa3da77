// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Sections); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Sections : NetOffice.ComCollection<Section>
    {
        public Sections() { }

        internal Sections(IEnumerable<Section> items) : base(items) { }

        public Section First
        {
            get { return this[1]; }
        }

        public Section Last
        {
            get { return this[Count]; }
        }
    }
}
