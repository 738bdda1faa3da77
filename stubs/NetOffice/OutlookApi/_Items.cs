// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi._Items); Outlook is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.OutlookApi
{
    public partial class _Items : NetOffice.ComCollection<object>
    {
        public _Items() { }

        public _Items(NetOffice.ICOMObject parentObject, object comProxy) : base() { }

        public void Add(object item)
        {
            Items.Add(item);
        }
    }
}
