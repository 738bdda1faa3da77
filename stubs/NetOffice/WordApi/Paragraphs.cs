// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Paragraphs); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Paragraphs : NetOffice.ComCollection<Paragraph>
    {
        public Paragraphs() { }

        internal Paragraphs(IEnumerable<Paragraph> items) : base(items) { }

    }
}
