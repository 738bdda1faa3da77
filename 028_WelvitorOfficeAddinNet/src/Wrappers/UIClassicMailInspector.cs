/*
 * Builds the classic command-bar UI for an Outlook mail inspector. It adds a toolbar and a popup
 * menu, each holding four commands: PDF from the email, PDF from its attachments, PDF from
 * selected text, and settings. SetupGuiMailInspector creates the toolbar, looks up the window's
 * menu bar and passes both to the inherited CreateWelvitorUI with the tag "Inspector". Click
 * events are bound to the shared event handler in SetupEvents and removed again in
 * ReleaseDelegates.
 */
using System;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.OutlookApi;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.UI.Properties;

namespace Welvitor.OfficeAddin.Net.Wrappers
{
	/// <summary>
	/// Adds the classic Welvitor UI to a mail inspector (Outlook 2003 and lower).
	/// Handles their events.
	/// </summary>
	internal class UIClassicMailInspector : UIClassic
	{
		private Inspector MailInspector;

		public UIClassicMailInspector(IUIClassicEventHandler eventHandler)
			: base(eventHandler)
		{
		}

		/// <summary>
		/// Creates the toolbar and the menu of the mail window.
		/// </summary>
		public void SetupGuiMailInspector(Inspector inspector, bool bIsVisibleToolBar)
		{
			Logger.LogStack(Level.INFO);

			if (inspector == null)
				return;

			MailInspector = inspector;

			// The arguments are name, top position, not a menu bar, and temporary, so Office drops
			// this toolbar when the application closes instead of saving it.
			CommandBar welvitorToolBar = MailInspector.CommandBars.Add(Strings.WelvitorToolBar, MsoBarPosition.msoBarTop, false, true);

			NetOffice.OfficeApi.CommandBar menuBar = MailInspector.CommandBars["Menu Bar"];
			CreateWelvitorUI(welvitorToolBar, menuBar, "Inspector");
			// Visibility is applied only after the buttons exist, taken from the caller's flag.
			welvitorToolBar.Visible = bIsVisibleToolBar;
		}

		protected override void SetupEvents()
		{
			CreatePDFFromEmail += EventHandler.OnClickCreatePDFFromEmail;
			CreatePDFFromAttachments += EventHandler.OnClickCreatePDFFromAttachments;
			SettingsButton += EventHandler.OnClickSettingsButton;
			CreatePDFFromText += EventHandler.OnClickCreatePDFFromText;
		}

		/// <summary>
		/// Mirrors SetupEvents one for one. A handler added there but not removed here keeps the
		/// event handler attached to this UI object.
		/// </summary>
		protected override void ReleaseDelegates()
		{
			CreatePDFFromEmail -= EventHandler.OnClickCreatePDFFromEmail;
			CreatePDFFromAttachments -= EventHandler.OnClickCreatePDFFromAttachments;
			SettingsButton -= EventHandler.OnClickSettingsButton;
			CreatePDFFromText -= EventHandler.OnClickCreatePDFFromText;
		}

		protected override void CreateWelvitorCommandBar(CommandBar welvitorToolBar, string uniqueTag)
		{
			// The toolbar lists attachments before email, while the menu below lists email first.
			try
			{
				CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromAttachmentsSelected,
					".UIResources.ContextMenu.context_create_pdf_from_attachments.png",
					".UIResources.ContextMenu.context_create_pdf_from_attachments_mask.bmp", uniqueTag,
					OnClickCreatePDFFromAttachments);

				CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromEmailSelected,
					".UIResources.ContextMenu.context_create_pdf_from_email.png",
					".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", uniqueTag,
					OnClickCreatePDFFromEmail);

				CreateWelvitorToolbarButton(welvitorToolBar, Strings.Menu_Settings, ".UIResources.ContextMenu.settings.png",
					".UIResources.ContextMenu.settings_mask.bmp", uniqueTag,
					OnClickSettingsButton);

				CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromTextSelected,
					".UIResources.ContextMenu.context_create_pdf_from_selected_text.png",
					".UIResources.ContextMenu.context_create_pdf_from_selected_text_mask.bmp", uniqueTag,
					OnClickCreatePDFFromText);
			}
			catch (System.Exception e)
			{
				// On any failure the whole toolbar is deleted, so buttons already added go with it
				// and no partial bar is left.
				welvitorToolBar.Delete();
				Logger.Log(Level.CRITICAL, "Exception: {0}", e.ToString());
			}
		}

		protected override void CreateWelvitorMenu(NetOffice.OfficeApi.CommandBar menuBar, string uniqueTag)
		{
			CommandBarPopup welvitorMenuItem = null;
			try
			{
				// Type.Missing leaves id, parameter and position to Office defaults. The final
				// true makes the popup temporary, like the toolbar.
				welvitorMenuItem = (menuBar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true) as CommandBarPopup);
				welvitorMenuItem.Caption = Strings.Menu_Welvitor;
				// The tag is the localized caption, so it follows the culture active when the menu
				// is built.
				welvitorMenuItem.Tag = Strings.Menu_Welvitor;

				CreateWelvitorMenuItem(welvitorMenuItem, Strings.Button_CreatePDFFromEmailSelected,
					".UIResources.ContextMenu.context_create_pdf_from_email.png",
					".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", uniqueTag,
					OnClickCreatePDFFromEmail);

				CreateWelvitorMenuItem(welvitorMenuItem, Strings.Button_CreatePDFFromAttachmentsSelected,
					".UIResources.ContextMenu.context_create_pdf_from_attachments.png",
					".UIResources.ContextMenu.context_create_pdf_from_attachments_mask.bmp", uniqueTag,
					OnClickCreatePDFFromAttachments);

				CreateWelvitorMenuItem(welvitorMenuItem, Strings.Menu_Settings, ".UIResources.ContextMenu.settings.png",
					".UIResources.ContextMenu.settings_mask.bmp", uniqueTag,
					OnClickSettingsButton);

				CreateWelvitorMenuItem(welvitorMenuItem, Strings.Button_CreatePDFFromTextSelected,
					".UIResources.ContextMenu.context_create_pdf_from_selected_text.png",
					".UIResources.ContextMenu.context_create_pdf_from_selected_text_mask.bmp", uniqueTag,
					OnClickCreatePDFFromText);
			}
			catch (System.Exception e)
			{
				// Only the popup is removed, and only if it was created. The menu bar itself
				// stays.
				if (null != welvitorMenuItem)
				{
					welvitorMenuItem.Delete();
				}
				Logger.Log(Level.CRITICAL, "Exception: {0}", e.ToString());
			}
		}
	}
}
