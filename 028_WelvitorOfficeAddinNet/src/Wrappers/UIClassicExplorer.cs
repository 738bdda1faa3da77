/*
 * Builds the classic Explorer UI: a new toolbar and a popup on the existing menu bar. Each holds
 * buttons for a PDF from selected attachments, folder or emails, a settings button, and, for
 * versions above 2003, a PDF-from-selected-text button. SetupGuiExplorer stores the version and
 * then calls the base CreateWelvitorUI, which creates the handler dictionary, calls SetupEvents,
 * and then calls CreateWelvitorCommandBar and CreateWelvitorMenu. Both builders read the stored
 * version. A click goes from the CommandBarButton to a base OnClick method, which raises a
 * protected event that SetupEvents wired to the IUIClassicEventHandler.
 */
using System;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;

namespace Welvitor.OfficeAddin.Net.Wrappers
{
	/// <summary>
	/// Adds the classic Welvitor Application UI to an explorer.
	/// Handles their events.
	/// </summary>
	internal class UIClassicExplorer : UIClassic
	{
		/// <summary>
		/// The currently active explorer.
		/// </summary>
		private Explorer ActiveExplorer;

		/// <summary>
		/// Set in SetupGuiExplorer and compared with VERSION_2003 by both builders to decide
		/// whether the selected-text button is added, so it must be assigned before
		/// CreateWelvitorUI runs.
		/// </summary>
		private OfficeVersion ApplicationVersion;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="eventHandler">For cross-reference to the Addin.NET.STA.</param>
		public UIClassicExplorer(IUIClassicEventHandler eventHandler)
			: base(eventHandler)
		{
		}

		/// <summary>
		/// Creates all the menu and toolbars.
		/// </summary>
		/// <param name="activeExplorer">The currently active explorer.</param>
		/// <param name="ApplicationVersion">The version of the Outlook we have.</param>
		/// <param name="bIsVisibleToolBar">Should we show the menu or not?</param>
		public void SetupGuiExplorer(Explorer activeExplorer, OfficeVersion ApplicationVersion, bool bIsVisibleToolBar)
		{
			Logger.LogStack(Level.INFO);
			// Stored before the null check, so the version is kept even when no explorer is given.
			this.ApplicationVersion = ApplicationVersion;

			// Without an explorer, nothing is built and CreateWelvitorUI is not called.
			if (activeExplorer == null)
				return;

			ActiveExplorer = activeExplorer;

			// Arguments are name, position, menu-bar flag and temporary flag. Passing false makes
			// this a toolbar and not a menu bar, and passing true makes it temporary.
			CommandBar welvitorToolBar = ActiveExplorer.CommandBars.Add(Strings.WelvitorToolBar, MsoBarPosition.msoBarTop, false, true);

            // Looks up the built-in menu bar by name so that the popup can be added to it.
            NetOffice.OfficeApi.CommandBar menuBar = ActiveExplorer.CommandBars["Menu Bar"];
			// Each button tag becomes "Explorer", plus its caption, plus a new GUID, so every tag
			// differs even when a caption repeats.
			CreateWelvitorUI(welvitorToolBar, menuBar, "Explorer");
			// Visibility is applied after the buttons are added, so a hidden toolbar still holds
			// its buttons.
			welvitorToolBar.Visible = bIsVisibleToolBar;
		}

		/// <summary>
		/// Runs inside CreateWelvitorUI before any button exists. It adds exactly the five handlers
		/// that ReleaseDelegates later removes.
		/// </summary>
		protected override void SetupEvents()
		{
			CreatePDFFromEmail += EventHandler.OnClickCreatePDFFromEmail;
			CreatePDFFromAttachments += EventHandler.OnClickCreatePDFFromAttachments;
			CreatePDFFromFolder += EventHandler.OnClickCreatePDFFromFolder;
			SettingsButton += EventHandler.OnClickSettingsButton;
			CreatePDFFromText += EventHandler.OnClickCreatePDFFromText;
		}

		/// <summary>
		/// Called by ReleaseEvents after the button click handlers have been detached and the
		/// dictionary has been cleared.
		/// </summary>
		protected override void ReleaseDelegates()
		{
			CreatePDFFromEmail -= EventHandler.OnClickCreatePDFFromEmail;
			CreatePDFFromAttachments -= EventHandler.OnClickCreatePDFFromAttachments;
			CreatePDFFromFolder -= EventHandler.OnClickCreatePDFFromFolder;
			SettingsButton -= EventHandler.OnClickSettingsButton;
			CreatePDFFromText -= EventHandler.OnClickCreatePDFFromText;
		}

		protected override void CreateWelvitorCommandBar(CommandBar welvitorToolBar, string uniqueTag)
		{
			// The base adds each toolbar button at position 1, so the toolbar shows them in
			// reverse order: selected text (if present), settings, emails, folder, attachments.
			try
			{
				//PDF from select attachments
				CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromAttachmentsSelected, 
                                         ".UIResources.ContextMenu.context_create_pdf_from_attachments.png", 
                                         ".UIResources.ContextMenu.context_create_pdf_from_attachments_mask.bmp", uniqueTag, 
					OnClickCreatePDFFromAttachments);

				//PDF from folder
				CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromFolderSelected, 
                                         ".UIResources.ContextMenu.context_create_pdf_from_folder.png", 
                                         ".UIResources.ContextMenu.context_create_pdf_from_folder_mask.bmp", uniqueTag,
					OnClickCreatePDFFromFolder);

				//PDF from select emails
				CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromEmailSelected, 
                                         ".UIResources.ContextMenu.context_create_pdf_from_email.png", 
                                         ".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", uniqueTag,
					OnClickCreatePDFFromEmail);

				//Settings
				CreateWelvitorToolbarButton(welvitorToolBar, Strings.Menu_Settings, ".UIResources.ContextMenu.settings.png", 
                                         ".UIResources.ContextMenu.settings_mask.bmp", uniqueTag,
					OnClickSettingsButton);

                //Create PDF from Text
                if (ApplicationVersion > OfficeVersion.VERSION_2003)
                {
                    // Added only when the version compares greater than VERSION_2003. Otherwise
                    // the toolbar holds four buttons.
                    CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromTextSelected, 
                                             ".UIResources.ContextMenu.context_create_pdf_from_selected_text.png", 
                                             ".UIResources.ContextMenu.context_create_pdf_from_selected_text_mask.bmp", uniqueTag,
                                             OnClickCreatePDFFromText);
                }
			}
			catch (System.Exception e)
			{
                // Deleting the toolbar also removes any buttons already on it. Their click
                // handlers stay in the base dictionary until ReleaseEvents runs.
                welvitorToolBar.Delete();

                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, e.Message);
				// The exception is logged and does not propagate, so CreateWelvitorUI still goes
				// on to build the menu.
				Logger.Log(Level.CRITICAL, "Exception: {0}", e.ToString());
			}
		}

		protected override void CreateWelvitorMenu(NetOffice.OfficeApi.CommandBar menuBar, string uniqueTag)
		{
            // Declared outside the try so that the catch can delete a popup created before the
            // failure.
            CommandBarPopup welvitorMenuItem = null;
		    try
		    {
                // Adds a temporary popup at the end of the menu bar. Its tag is just the menu
                // caption, with no GUID, unlike the buttons.
                welvitorMenuItem = (menuBar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true) as CommandBarPopup);
                welvitorMenuItem.Caption = Strings.Menu_Welvitor;
                // Items are appended with no position given, so the popup lists emails, folder,
                // attachments, settings, then selected text. This is the reverse of the toolbar
                // order.
                welvitorMenuItem.Tag = Strings.Menu_Welvitor;

                //PDF from emails selected
                CreateWelvitorMenuItem(welvitorMenuItem, Strings.Button_CreatePDFFromEmailSelected, 
                                    ".UIResources.ContextMenu.context_create_pdf_from_email.png", 
                                    ".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", uniqueTag,
                                    OnClickCreatePDFFromEmail);
                
                //PDF from folder
                CreateWelvitorMenuItem(welvitorMenuItem, Strings.Button_CreatePDFFromFolderSelected, 
                                    ".UIResources.ContextMenu.context_create_pdf_from_folder.png", 
                                    ".UIResources.ContextMenu.context_create_pdf_from_folder_mask.bmp", uniqueTag, 
                                    OnClickCreatePDFFromFolder);

                //PDF from attachments.
                CreateWelvitorMenuItem(welvitorMenuItem, Strings.Button_CreatePDFFromAttachmentsSelected, 
                                    ".UIResources.ContextMenu.context_create_pdf_from_attachments.png", 
                                    ".UIResources.ContextMenu.context_create_pdf_from_attachments_mask.bmp", uniqueTag,
                                    OnClickCreatePDFFromAttachments);
  
                //Settings
                CreateWelvitorMenuItem(welvitorMenuItem, Strings.Menu_Settings, ".UIResources.ContextMenu.settings.png", 
                                    ".UIResources.ContextMenu.settings_mask.bmp", uniqueTag,
                                    OnClickSettingsButton);

                //Create PDF from Text
                if (ApplicationVersion > OfficeVersion.VERSION_2003)
                    {
                        // Same version test as the toolbar, so the toolbar and the menu stay in
                        // step.
                        CreateWelvitorMenuItem(welvitorMenuItem, Strings.Button_CreatePDFFromTextSelected, 
                                            ".UIResources.ContextMenu.context_create_pdf_from_selected_text.png", 
                                            ".UIResources.ContextMenu.context_create_pdf_from_selected_text_mask.bmp", uniqueTag,
                                            OnClickCreatePDFFromText);
                }
		    }
		    catch (System.Exception e)
		    {
                // Null when the popup itself was never created. Deleting it also removes any items
                // already placed in it.
                if (null != welvitorMenuItem)
                {
                    welvitorMenuItem.Delete();
                }

                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, e.Message);
                // Logged and swallowed, as in the toolbar builder.
                Logger.Log(Level.CRITICAL, "Exception: {0}", e.ToString());
		    }
		}
	}
}
