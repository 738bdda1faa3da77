// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.MailItem); Outlook is the host program, state is kept in memory.
namespace NetOffice.OutlookApi
{
    public delegate void MailItem_OpenEventHandler(ref bool Cancel);
    public delegate void MailItem_WriteEventHandler(ref bool Cancel);
    public delegate void MailItem_CloseEventHandler(ref bool Cancel);

    public partial class MailItem : _MailItem
    {
        public MailItem() { }

        public MailItem(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public event MailItem_OpenEventHandler OpenEvent
        {
            add { AddHandler("OpenEvent", value); }
            remove { RemoveHandler("OpenEvent", value); }
        }

        /// <summary>
        /// Unlike Outlook, this stub's Save never raises WriteEvent, nor does Display raise
        /// OpenEvent.
        /// </summary>
        public event MailItem_WriteEventHandler WriteEvent
        {
            add { AddHandler("WriteEvent", value); }
            remove { RemoveHandler("WriteEvent", value); }
        }

        public event MailItem_CloseEventHandler CloseEvent
        {
            add { AddHandler("CloseEvent", value); }
            remove { RemoveHandler("CloseEvent", value); }
        }
    }
}
