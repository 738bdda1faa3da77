using System;
using NetOffice.OfficeApi;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;
using Welvitor.OfficeAddin.Net.Common;

namespace Welvitor.OfficeAddin.Net.Wrappers
{
	/// <summary>
	/// Wraps Outlook's Item where MailItemInspector and UIClassicMailInspector objects are aggregated.
	/// </summary>
	internal class MailItemWrapper : InspectorWrapper
	{
		/// <summary>
		/// Set only by SetupClassicGui, so it stays null for inspectors that never got the classic
		/// GUI; Item_Close checks for that.
		/// </summary>
		private UIClassicMailInspector _uiClassic;

		public IRibbonUI RibbonUI { get; private set; }

		public MailItemWrapper(Inspector inspector, IRibbonUI ribbonUI, bool isMailInspector)
			: base(inspector, isMailInspector)
		{
			RibbonUI = ribbonUI;
		}

		public MailItem Item { get; private set; }

		/// <summary>
		/// Handle the activation of the mail inspector.
		/// Invalidate some RibbonUI buttons because some of their visibility states could changed.
		/// </summary>
		protected override void Activate()
		{
			base.Activate();

			if (RibbonUI != null)
			{
				// These strings must match the ids of the ribbon controls, so that their callbacks
				// are queried again.
				RibbonUI.InvalidateControl("Button_CreatePDF");
				RibbonUI.InvalidateControl("Button_CreatePDFFromEmail");
				RibbonUI.InvalidateControl("Button_CreatePDFFromTextSelected");
				RibbonUI.InvalidateControl("Button_CreatePDFFromAttachments");
			}
		}

		protected override void Initialize()
		{
			// The inspector's current item must be a MailItem, because the as-cast yields null for
			// any other item.
			Item = Inspector.CurrentItem as MailItem;
			Item.OpenEvent += new MailItem_OpenEventHandler(Item_Open);
			Item.WriteEvent += new MailItem_WriteEventHandler(Item_Write);
			Item.CloseEvent += new MailItem_CloseEventHandler(Item_Close);
		}

		/// <summary>
		/// This is the last event fired when closing an item.
		/// Remove the UiClassic events.
		/// </summary>
		private void Item_Close(ref bool Cancel)
		{
			if (_uiClassic != null)
			{
				_uiClassic.ReleaseEvents();
			}
		}

		private void Item_Write(ref bool Cancel)
		{
			
		}

		private void Item_Open(ref bool Cancel)
		{
			
		}

		/// <summary>
		/// Removes the events on the Item object and sets it to null.
		/// </summary>
		protected override void Close()
		{
			// New delegate instances still detach the handlers added in Initialize, because
			// removal matches on target and method.
			Item.WriteEvent -= new MailItem_WriteEventHandler(Item_Write);
			Item.OpenEvent -= new MailItem_OpenEventHandler(Item_Open);
			Item.CloseEvent -= new MailItem_CloseEventHandler(Item_Close);
			Item = null;

			//To let the Addin clean-up itself.
			GC.Collect();
			// Blocks until the finalizers queued by the collection above have run, before Close
			// returns.
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Sets up the GUI for the Classic Menu/Toolbar.
		/// </summary>
		/// <param name="eventHandler">For cross-reference to the Addin.NET.STA.</param>
		public override void SetupClassicGui(IUIClassicEventHandler eventHandler, bool bIsVisibleToolBar)
		{
			Logger.LogStack(Level.INFO, eventHandler);

			_uiClassic = new UIClassicMailInspector(eventHandler);
			_uiClassic.SetupGuiMailInspector(Inspector, bIsVisibleToolBar);
		}
	}
}
