/*
 * Wraps one Outlook inspector window and relays its activate, deactivate and close events to
 * subscribers, tagged with a fresh Guid per wrapper. The constructor subscribes to the three
 * inspector events and then calls the virtual Initialize, so subclasses can hook in at creation
 * and again at Close. On close the wrapper runs its own Close, unsubscribes the same handlers,
 * raises Closed with its id and the mail flag, and then drops its inspector reference.
 */
using System;
using NetOffice.OfficeApi;
using NetOffice.OutlookApi;
using Welvitor.OfficeAddin.Net.Common;

namespace Welvitor.OfficeAddin.Net.Wrappers
{
    /// <summary>
    /// Follows one Outlook inspector window: passes its activation, deactivation and closing on, keyed by
    /// an id of its own. GetWrapper makes the wrapper that fits the window's item (mail items only).
    /// </summary>
    internal abstract class InspectorWrapper
    {
        private readonly bool _isMailInspector;

        protected InspectorWrapper(Inspector inspector, bool isMailInspector)
        {
            Id = Guid.NewGuid();
            Inspector = inspector;
            _isMailInspector = isMailInspector;
            // The handlers are built from method groups, so the matching -= lines in
            // Inspector_Close remove them by delegate equality.
            Inspector.CloseEvent += new InspectorEvents_10_CloseEventHandler(Inspector_Close);
            Inspector.ActivateEvent += new InspectorEvents_10_ActivateEventHandler(Activate);
            Inspector.DeactivateEvent += new InspectorEvents_10_DeactivateEventHandler(DeActivate);
            // Initialize is virtual and is called here, before a subclass constructor body runs,
            // so an override cannot rely on fields that the body assigns.
            Initialize();
        }

        public event InspectorWrapperClosedEventHandler Closed;

        public event InspectorWrapperActivatedEventHandler Activated;

        public event InspectorWrapperDeActivatedEventHandler DeActivated;

        public Guid Id { get; private set; }

        public Inspector Inspector { get; private set; }

        /// <summary>
        /// The wrapper for the inspector's item, or null when the item is not a mail item.
        /// </summary>
        public static InspectorWrapper GetWrapper(Inspector inspector, IRibbonUI ribbonUI, bool isMailInspector)
        {
            if (inspector == null || !(inspector.CurrentItem is MailItem))
            {
                return null;
            }
            return new MailItemWrapper(inspector, ribbonUI, isMailInspector);
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void Activate()
        {
            if (Activated != null)
            {
                Activated(Inspector, Id);
            }
        }

        protected virtual void DeActivate()
        {
            if (DeActivated != null)
            {
                DeActivated(Inspector);
            }
        }

        protected virtual void Close()
        {
        }

        public virtual void SetupClassicGui(IUIClassicEventHandler eventHandler, bool bIsVisibleToolBar)
        {
        }

        private void Inspector_Close()
        {
            Logger.LogStack(Level.Info, Id);
            // Subclass cleanup runs first, while Inspector is still set.
            Close();
            Inspector.CloseEvent -= new InspectorEvents_10_CloseEventHandler(Inspector_Close);
            Inspector.ActivateEvent -= new InspectorEvents_10_ActivateEventHandler(Activate);
            Inspector.DeactivateEvent -= new InspectorEvents_10_DeactivateEventHandler(DeActivate);
            if (Closed != null)
            {
                Closed(Id, _isMailInspector);
            }
            // Inspector is cleared last, after Closed has fired, so Close and the Closed handlers
            // can still read it.
            Inspector = null;
        }
    }
}
