// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Endnotes); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Endnotes : NetOffice.ComCollection<Endnote>
    {
        public Endnotes() { }

        internal Endnotes(IEnumerable<Endnote> items) : base(items) { }

        public NetOffice.WordApi.Enums.WdEndnoteLocation Location { get; set; }
    }
}
