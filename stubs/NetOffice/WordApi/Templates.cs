// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Templates); Office is the host program, state is kept in memory.
using System;
using System.Linq;

namespace NetOffice.WordApi
{
    public partial class Templates : NetOffice.ComCollection<Template>
    {
        internal Templates(params Template[] templates) : base(templates) { }

        public Template this[string name]
        {
            get { return Items.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}
