// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.DocumentProperties); Office is the host program, state is kept in memory.
using System;
using System.Linq;

namespace NetOffice.OfficeApi
{
    public partial class DocumentProperties : NetOffice.ComCollection<DocumentProperty>
    {
        public DocumentProperties() { }

        public DocumentProperties(NetOffice.ICOMObject parentObject, object comProxy) : base() { }

        public DocumentProperties(params string[] names)
            : base(names.Select(n => new DocumentProperty(n)))
        {
        }

        public DocumentProperty this[string name]
        {
            get { return Items.First(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}
