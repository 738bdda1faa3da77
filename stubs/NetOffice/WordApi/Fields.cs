// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Fields); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Fields : NetOffice.ComCollection<Field>
    {
        public Fields() { }

        internal Fields(IEnumerable<Field> items) : base(items) { }

    }
}
