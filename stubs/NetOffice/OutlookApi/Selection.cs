// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Selection); Outlook is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.OutlookApi
{
    /// <summary>The items selected in an explorer.</summary>
    public partial class Selection : NetOffice.ComCollection<object>
    {
        internal void Reset(IEnumerable<object> items)
        {
            Items.Clear();
            Items.AddRange(items);
        }
    }
}
