// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi._AttachmentSelection); Outlook is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.OutlookApi
{
    public partial class _AttachmentSelection : NetOffice.ComCollection<Attachment>
    {
        public _AttachmentSelection() { }

        public _AttachmentSelection(NetOffice.ICOMObject parentObject, object comProxy)
            : base(comProxy is _AttachmentSelection ? (IEnumerable<Attachment>)comProxy : new Attachment[0])
        {
        }

        internal void Reset(IEnumerable<Attachment> attachments)
        {
            Items.Clear();
            Items.AddRange(attachments);
        }
    }
}
