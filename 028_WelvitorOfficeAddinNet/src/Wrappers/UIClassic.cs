using System;
using System.Collections.Generic;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;

namespace Welvitor.OfficeAddin.Net.Wrappers
{
	/// <summary>
	/// Adds the classic Application UI to an inspector or explorer window.
	/// Handles their events.
	/// </summary>
	internal abstract class UIClassic
	{
		/// <summary>
		/// Hold the objects for the events.
		/// </summary>
		private Dictionary<NetOffice.OfficeApi.CommandBarButton, NetOffice.OfficeApi.CommandBarButton_ClickEventHandler> _dictionary; 

		/// <summary>
		/// Attach events from this object to the classes that implement it (explorer and inspector wrappers).
		/// </summary>
		public IUIClassicEventHandler EventHandler { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="eventHandler">Attach events from this object to the classes that implement it (explorer and inspector wrappers).</param>
		public UIClassic(IUIClassicEventHandler eventHandler)
		{
			EventHandler = eventHandler;
		}

		protected event UIClassicClickEventHandler CreatePDFFromEmail;
		protected event UIClassicClickEventHandler CreatePDFFromAttachments;
		protected event UIClassicClickEventHandler CreatePDFFromFolder;
		protected event UIClassicClickEventHandler CreatePDFFromText;
		protected event UIClassicClickEventHandler SettingsButton;

		/// <summary>
		/// Main function that creates the Welvitor Toolbar and the Welvitor Menu.
		/// </summary>
		/// <param name="welvitorToolBar">Welvitor Toolbar</param>
		/// <param name="menuBar">Main menu bar in Outlook.</param>
		/// <param name="uniqueTag">Use for easy removing of objects.</param>
		protected void CreateWelvitorUI(CommandBar welvitorToolBar, NetOffice.OfficeApi.CommandBar menuBar, string uniqueTag) 
		{
			Logger.LogStack(Level.INFO);

            // Created here, so CreateWelvitorUI must run before ReleaseEvents and before any
            // button is created.
            _dictionary = new Dictionary<CommandBarButton, CommandBarButton_ClickEventHandler>();

			//Hook up the events.
			SetupEvents();

            // The forwarding events are wired first, because the buttons created next call the
            // OnClick methods that raise them.
            CreateWelvitorCommandBar(welvitorToolBar, uniqueTag);
			CreateWelvitorMenu(menuBar, uniqueTag);
		}

		/// <summary>
		/// Hook up the events.
		/// </summary>
		protected abstract void SetupEvents();

		/// <summary>
		/// Releases the events.
		/// </summary>
		public void ReleaseEvents()
		{
            // Detaches every click handler the Create methods registered and empties the map, so a
            // second call only repeats ReleaseDelegates.
            foreach (KeyValuePair<CommandBarButton, CommandBarButton_ClickEventHandler> pair in _dictionary)
            {
                pair.Key.ClickEvent -= pair.Value;
            }
            _dictionary.Clear();
            // Runs after the button handlers are gone, so no click can reach the events being
            // emptied.
            ReleaseDelegates();
		} 

		/// <summary>
		/// Release the delegates used for the events.
		/// </summary>
		protected abstract void ReleaseDelegates();

		/// <summary>
		/// Creates the Welvitor Toolbar.
		/// </summary>
		/// <param name="welvitorToolBar">Welvitor Toolbar</param>
		/// <param name="uniqueTag">Use for easy removing of objects.</param>
		protected abstract void CreateWelvitorCommandBar(CommandBar welvitorToolBar, string uniqueTag);

		/// <summary>
		/// Creates the Welvitor Menu.
		/// </summary>
		/// <param name="menuBar">Main menu bar in Outlook.</param>
		/// <param name="uniqueTag">Use for easy removing of objects.</param>
		protected abstract void CreateWelvitorMenu(NetOffice.OfficeApi.CommandBar menuBar, string uniqueTag);

		/// <summary>
		/// Create a button (NetOffice.OfficeApi.Enums.MsoControlType.msoControlButton) for the Welvitor Toolbar.
		/// </summary>
		/// <param name="parent">Toolbar to put the button in.</param>
		/// <param name="button">Tooltip text for the button.</param>
		/// <param name="bitmapFileName">Picture for the button.</param>
		/// <param name="bitmapMaskFileName">Mask the picture.</param>
		/// <param name="uniqueTag">Use for easy removing of objects.</param>
		/// <param name="clickEventHandler">This event is fired when the buttons are pressed.</param>
		/// <returns>CommandBarButton instance.</returns>
		protected NetOffice.OfficeApi.CommandBarButton CreateWelvitorToolbarButton(CommandBar parent, string button, string bitmapFileName, string bitmapMaskFileName,
													   string uniqueTag, CommandBarButton_ClickEventHandler clickEventHandler)
		{
			CommandBarButton commandBarButton = null;

			try
			{
				// Before = 1 inserts each button at the front, so the toolbar shows buttons in
				// reverse order of creation. Temporary = true keeps the control from outliving the
				// host session.
				commandBarButton = (parent.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, 1, true) as CommandBarButton);
				commandBarButton.Style = MsoButtonStyle.msoButtonIconAndCaption;
				commandBarButton.Picture = ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(bitmapFileName)) as stdole.Picture;
                // A null or empty mask name leaves the picture unmasked.
                if (!string.IsNullOrEmpty(bitmapMaskFileName))
                {
                	commandBarButton.Mask = ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(bitmapMaskFileName)) as stdole.Picture;
                }
				commandBarButton.TooltipText = button;
				// Example: "Explorer" + "Settings" + a new GUID, so two controls with the same
				// text never share a tag.
				commandBarButton.Tag = uniqueTag + button + Guid.NewGuid().ToString();
				// Only buttons with a handler go into _dictionary, because a button without one
				// has nothing to unsubscribe.
				if (clickEventHandler != null)
				{
					commandBarButton.ClickEvent += clickEventHandler;
                    _dictionary.Add(commandBarButton, clickEventHandler);
				}
				commandBarButton.Visible = true;
			}
			catch(Exception e)
			{
				// On any failure the half-built button is removed, so the bar never keeps a
				// control without its picture or handler. The error then goes to the caller.
				if (commandBarButton != null)
				{
					commandBarButton.Delete();
				}

				throw e;
			}

			return commandBarButton;
		}

		/// <summary>
		/// Create a button (NetOffice.OfficeApi.Enums.MsoControlType.msoControlButton) for the Welvitor Menu.
		/// </summary>
		/// <param name="parent">Menu to put the button in.</param>
		/// <param name="menu">Caption text for the button.</param>
		/// <param name="bitmapFileName">Picture for the button</param>
		/// <param name="bitmapMaskFileName">Mask the picture.</param>
		/// <param name="uniqueTag">Use for easy removing of objects.</param>
		/// <param name="clickEventHandler">This event is fired when the buttons are pressed.</param>
		/// <returns>CommandBarButton instance.</returns>
		protected NetOffice.OfficeApi.CommandBarButton CreateWelvitorMenuItem(CommandBarPopup parent, string menu, string bitmapFileName, string bitmapMaskFileName, string uniqueTag, 
															 CommandBarButton_ClickEventHandler clickEventHandler)
		{
			CommandBarButton commandBarButton = null;

			try
			{
				// Before is left out, so menu items are appended in creation order, unlike toolbar
				// buttons.
				commandBarButton = (parent.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true) as CommandBarButton);
				commandBarButton.Picture = ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(bitmapFileName)) as stdole.Picture;
                if (!string.IsNullOrEmpty(bitmapMaskFileName))
                {
                	commandBarButton.Mask = ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(bitmapMaskFileName)) as stdole.Picture;
                }
				commandBarButton.Style = MsoButtonStyle.msoButtonIconAndCaption;
				commandBarButton.Caption = menu;
				commandBarButton.Tag = uniqueTag + menu + Guid.NewGuid().ToString();
				if (clickEventHandler != null)
				{
					commandBarButton.ClickEvent += clickEventHandler;
                    _dictionary.Add(commandBarButton, clickEventHandler);
				}
			}
			catch (Exception e)
			{
				if (commandBarButton != null)
				{
					commandBarButton.Delete(); 
				}

				throw e;
			}

			return commandBarButton;
		}

		/// <summary>
		/// Passes the caller's ref flag through, so subscribers can set CancelDefault. With no
		/// subscriber the click does nothing.
		/// </summary>
		protected void OnClickCreatePDFFromEmail(CommandBarButton button, ref bool CancelDefault)
		{
			if (CreatePDFFromEmail != null)
			{
				CreatePDFFromEmail(button, ref CancelDefault);
			}
		}

		protected void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
		{
			if (CreatePDFFromAttachments != null)
			{
				CreatePDFFromAttachments(button, ref CancelDefault);
			}
		}

		protected void OnClickCreatePDFFromFolder(CommandBarButton button, ref bool CancelDefault)
		{
			if (CreatePDFFromFolder != null)
			{
				CreatePDFFromFolder(button, ref CancelDefault);
			}
		}

		protected void OnClickCreatePDFFromText(CommandBarButton button, ref bool CancelDefault)
		{
			if (CreatePDFFromText != null)
			{
				CreatePDFFromText(button, ref CancelDefault);
			}
		}

		protected void OnClickSettingsButton(CommandBarButton button, ref bool CancelDefault)
		{
			if (SettingsButton != null)
			{
				SettingsButton(button, ref CancelDefault);
			}
		}
	}
}
