// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Bookmarks); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.WordApi
{
    public partial class Bookmarks : NetOffice.ComCollection<Bookmark>
    {
        public Bookmarks() { }

        internal Bookmarks(IEnumerable<Bookmark> items) : base(items) { }

        public bool ShowHidden { get; set; }
    }
}
