// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.AttachmentSelection); Outlook is the host program, state is kept in memory.
namespace NetOffice.OutlookApi
{
    public partial class AttachmentSelection : _AttachmentSelection
    {
        public AttachmentSelection() { }

        public AttachmentSelection(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public AttachmentSelection(params Attachment[] attachments)
        {
            Reset(attachments);
        }
    }
}
