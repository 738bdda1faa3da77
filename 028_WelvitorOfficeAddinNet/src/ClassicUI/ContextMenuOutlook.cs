/*
 * Adds Welvitor PDF buttons to Outlook's right-click menus for mail items and mail folders, and
 * detaches them when a menu closes. The constructor hooks three Outlook application events. When a
 * menu is shown, a display handler builds a flag mask of allowed PDF sources and passes it to
 * CreateContextMenu. CreateContextMenu adds one button per set flag to the displayed command bar
 * and records each in menuButtonList. The close handler unhooks and clears those buttons. Each
 * click handler stores its PDF source in the AddinManager settings and then calls CreatePDF.
 */
using System;
using System.Collections.Generic;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.Exceptions;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using NetOffice.OfficeApi;
using Enums = NetOffice.OfficeApi.Enums;
using NetOffice.OutlookApi;
using _Outlook = NetOffice.OutlookApi;
using Welvitor.OfficeAddin.Net.Connect;

namespace Welvitor.OfficeAddin.Net.ClassicUI
{
    /// <summary>
    /// Manage the context menu for Outlook.
    /// </summary>
    public class ContextMenuOutlook
    {
        /// <summary>
        /// The constructor and the folder handler cast this to ConnectOutlook, so any other
        /// ConnectBase makes the cast throw.
        /// </summary>
        private ConnectBase connectBase;

        /// <summary>
        /// Holds the buttons of the context menu currently shown. CreateContextMenu replaces the
        /// list and ContextMenuCloseEvent empties it.
        /// </summary>
        private List<CommandBarButton> menuButtonList = new List<CommandBarButton>();

        public ContextMenuOutlook(ConnectBase connectBase)
        {
            this.connectBase = connectBase;
            ((ConnectOutlook)this.connectBase).OutlookApplication.ItemContextMenuDisplayEvent += new Application_ItemContextMenuDisplayEventHandler(OnItemContextMenuDisplayEvent);
            ((ConnectOutlook)this.connectBase).OutlookApplication.FolderContextMenuDisplayEvent += new Application_FolderContextMenuDisplayEventHandler(OnFolderContextMenuDisplayEvent);
            ((ConnectOutlook)this.connectBase).OutlookApplication.ContextMenuCloseEvent += new Application_ContextMenuCloseEventHandler(ContextMenuCloseEvent);
        }

        /// <summary>
        /// Outlook collections are 1-based, so only the first selected item decides whether mail
        /// buttons appear.
        /// </summary>
        private void OnItemContextMenuDisplayEvent(CommandBar commandBar, Selection Selection)
        {
            if (Selection[1] as MailItem != null)
            {
                // The two enum values are summed into one mask, and CreateContextMenu tests each
                // with a bitwise AND. This relies on the values being distinct bits.
                long dataSourcesFlags = (int)PDFDataSource.Email + (int)PDFDataSource.Attachments;
                CreateContextMenu(commandBar, "MailItem", dataSourcesFlags);
            }
        }

        /// <summary>
        /// The test reads the default item type of the active explorer's current folder, not the
        /// Folder argument.
        /// </summary>
        private void OnFolderContextMenuDisplayEvent(CommandBar commandBar, NetOffice.OutlookApi.Folder Folder)
        {
            if (((ConnectOutlook)connectBase).ActiveExplorer.CurrentFolder.DefaultItemType == NetOffice.OutlookApi.Enums.OlItemType.olMailItem)
            {
                long dataSourcesFlags = (int)PDFDataSource.Folder;
                CreateContextMenu(commandBar, "Folder", dataSourcesFlags);
            }
        }

        /// <summary>
        /// The contextMenu argument is not read, so every tracked button is detached whichever menu
        /// closes.
        /// </summary>
        private void ContextMenuCloseEvent(NetOffice.OutlookApi.Enums.OlContextMenu contextMenu)
        {
            // Reverse order keeps RemoveAt from shifting entries not yet visited. All four
            // handlers are removed because the list does not record which one each button has.
            for (int i = menuButtonList.Count - 1; i >= 0; i--)
            {
                CommandBarButton bButton = menuButtonList[i];
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromEmail);
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromAttachments);
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromFolder);
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickSettings);
                menuButtonList[i] = null;
                menuButtonList.RemoveAt(i);
            }
        }

        /// <summary>
        /// Create the context menu.
        /// </summary>
        /// <param name="commandBar"></param>
        /// <param name="uniqueTag"></param>
        /// <param name="dataSourcesFlag"></param>
        private void CreateContextMenu(CommandBar commandBar, string uniqueTag, long dataSourcesFlag)
        {
            // Starts a fresh list for the menu being shown. The catch at the end discards any
            // exception, so buttons added before a failure stay on the menu and in the list.
            menuButtonList = new List<CommandBarButton>();
            try
            {
                CommandBarButton button = null;

                // create "create pdf from email" button
                if ((dataSourcesFlag & (int)PDFDataSource.Email) > 0)
                {
                    // The tag built from uniqueTag plus the caption keeps item-menu and
                    // folder-menu buttons apart, for example "MailItem" + caption + "_btn".
                    button = CreateWelvitorToolbarButton(commandBar, Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromEmail, @".UIResources.ContextMenu.context_create_pdf_from_email.png", uniqueTag, OnClickCreatePDFFromEmail);
                    menuButtonList.Add(button);
                    // BeginGroup draws a separator above the first Welvitor button.
                    button.BeginGroup = true;

                    // create "create pdf from attachments" button, check also that the pdf from email button is created
                    if ((dataSourcesFlag & (int)PDFDataSource.Attachments) > 0)
                    {
                        // Nested inside the Email check, so the attachments button appears only
                        // when the Email flag is also set.
                        button = CreateWelvitorToolbarButton(commandBar, Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromAttachments, @".UIResources.ContextMenu.context_create_pdf_from_attachments.png", uniqueTag, OnClickCreatePDFFromAttachments);
                        menuButtonList.Add(button);
                    }
                }
                // create "create pdf from folder" button
                if ((dataSourcesFlag & (int)PDFDataSource.Folder) > 0)
                {
                    button = CreateWelvitorToolbarButton(commandBar, Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromFolder, @".UIResources.ContextMenu.context_create_pdf_from_folder.png", uniqueTag, OnClickCreatePDFFromFolder);
                    // The separator goes on the folder button only if it is the first Welvitor
                    // button. For a folder menu the mask holds only Folder, the list is empty, and
                    // BeginGroup becomes true.
                    if (menuButtonList.Count == 0)
                    {
                        button.BeginGroup = true;
                    }
                    menuButtonList.Add(button);
                }
                commandBar.Visible = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Create a button in the context menu. 
        /// </summary>
        private CommandBarButton CreateWelvitorToolbarButton(CommandBar parent, string button, string resourcePath, string uniqueTag, CommandBarButton_ClickEventHandler clickEventHandler)
        {
            // Controls.Add takes type, Id, Parameter, Before and Temporary; all but the type and
            // Temporary false are left at their defaults.
            CommandBarButton bButton = (CommandBarButton)parent.Controls.Add(Enums.MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, false);
            try
            {
                bButton.Caption = button;
                bButton.Style = NetOffice.OfficeApi.Enums.MsoButtonStyle.msoButtonIconAndCaption;
                // The bitmap read from resourcePath is converted by ImageUtilities into the
                // picture object that the Picture property accepts.
                bButton.Picture = (stdole.Picture)ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(resourcePath));
                bButton.TooltipText = button;
                bButton.Tag = uniqueTag + button + "_btn";
                // A null handler yields a button that has no click action.
                if (clickEventHandler != null)
                {
                    bButton.ClickEvent += clickEventHandler;
                }
                bButton.Visible = true;
            }
            catch (System.Exception)
            {
                // The half-configured control is deleted before rethrowing so it does not linger
                // on the menu. CreateContextMenu then swallows the exception.
                bButton.Delete();
                throw;
            }
            return bButton;
        }

        /// <summary>
        /// EventHandler when the "Create PDF from Email" Button is Clicked. This is used in the ContextMenu.
        /// </summary>
        public void OnClickCreatePDFFromEmail(CommandBarButton button, ref bool CancelDefault)
        {
            // The source is written to the shared settings before CreatePDF, because CreatePDF
            // receives no argument naming it.
            connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Email;
            connectBase.AddinManager.CreatePDF();
        }

        /// <summary>
        /// EventHandler when the "Create PDF from Attachments" Button is Clicked. This is used in the ContextMenu.
        /// </summary>
        public void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
        {
            // Same pattern with the Attachments source.
            connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Attachments;
            connectBase.AddinManager.CreatePDF();
        }

        /// <summary>
        /// EventHandler when the "Create PDF from Folder" Button is Clicked. This is used in the ContextMenu.
        /// </summary>
        public void OnClickCreatePDFFromFolder(CommandBarButton button, ref bool CancelDefault)
        {
            // Same pattern with the Folder source.
            connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Folder;
            connectBase.AddinManager.CreatePDF();
        }

        /// <summary>
        /// EventHandler when the Tools -> Settings Menu is Clicked. This is used in the ContextMenu.
        /// </summary>
        public void OnClickSettings(CommandBarButton button, ref bool CancelDefault)
        {
        }
    }
}
