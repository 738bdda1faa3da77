// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Inspector); Outlook is the host program, state is kept in memory.
using NetOffice.OutlookApi.Enums;

namespace NetOffice.OutlookApi
{
    public delegate void InspectorEvents_10_CloseEventHandler();
    public delegate void InspectorEvents_10_ActivateEventHandler();
    public delegate void InspectorEvents_10_DeactivateEventHandler();

    public partial class Inspector : _Inspector
    {
        public Inspector() { }

        public Inspector(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        internal Inspector(_Application application, object item)
        {
            Set("Application", application);
            CurrentItem = item;
            var mail = item as _MailItem;
            if (mail != null)
                mail.Inspector = this;
        }

        public event InspectorEvents_10_CloseEventHandler CloseEvent
        {
            add { AddHandler("CloseEvent", value); }
            remove { RemoveHandler("CloseEvent", value); }
        }

        public event InspectorEvents_10_ActivateEventHandler ActivateEvent
        {
            add { AddHandler("ActivateEvent", value); }
            remove { RemoveHandler("ActivateEvent", value); }
        }

        public event InspectorEvents_10_DeactivateEventHandler DeactivateEvent
        {
            add { AddHandler("DeactivateEvent", value); }
            remove { RemoveHandler("DeactivateEvent", value); }
        }

        public void Activate()
        {
            Raise("ActivateEvent");
        }

        public void Deactivate()
        {
            Raise("DeactivateEvent");
        }

        /// <summary>Closes the window: the item's Close event, then the inspector's.</summary>
        public void Close(OlInspectorClose saveMode)
        {
            // saveMode is ignored: nothing is saved or discarded and no prompt shows, unlike
            // Outlook, which saves on olSave and prompts on olPromptForSave.
            var mail = CurrentItem as _MailItem;
            if (mail != null)
                mail.RaiseClose();
            Raise("CloseEvent");
            var application = Get<_Application>("Application");
            if (application != null)
                application.InspectorClosed(this);
        }
    }
}
