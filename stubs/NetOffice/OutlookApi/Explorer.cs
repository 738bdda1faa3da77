// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Explorer); Outlook is the host program, state is kept in memory.
using System.Linq;

namespace NetOffice.OutlookApi
{
    public delegate void Explorer_ActivateEventHandler();
    public delegate void Explorer_DeactivateEventHandler();
    public delegate void Explorer_CloseEventHandler();
    public delegate void Explorer_SelectionChangeEventHandler();

    public partial class Explorer : _Explorer
    {
        public Explorer() { }

        public Explorer(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public event Explorer_ActivateEventHandler ActivateEvent
        {
            add { AddHandler("ActivateEvent", value); }
            remove { RemoveHandler("ActivateEvent", value); }
        }

        public event Explorer_DeactivateEventHandler DeactivateEvent
        {
            add { AddHandler("DeactivateEvent", value); }
            remove { RemoveHandler("DeactivateEvent", value); }
        }

        public event Explorer_CloseEventHandler CloseEvent
        {
            add { AddHandler("CloseEvent", value); }
            remove { RemoveHandler("CloseEvent", value); }
        }

        public event Explorer_SelectionChangeEventHandler SelectionChangeEvent
        {
            add { AddHandler("SelectionChangeEvent", value); }
            remove { RemoveHandler("SelectionChangeEvent", value); }
        }

        /// <summary>Selects items of the current folder as the user would, and raises SelectionChange.</summary>
        public void Select(params object[] items)
        {
            Selection.Reset(items);
            Raise("SelectionChangeEvent");
        }

        /// <summary>Selects attachments in the reading pane.</summary>
        public void SelectAttachments(params Attachment[] attachments)
        {
            // No event follows, unlike Outlook, which raises AttachmentSelectionChange when the
            // attachment selection changes.
            AttachmentSelection.Reset(attachments);
        }

        public void Activate()
        {
            // Only raises the event; unlike Outlook, the application's ActiveWindow does not
            // change.
            Raise("ActivateEvent");
        }
    }
}
