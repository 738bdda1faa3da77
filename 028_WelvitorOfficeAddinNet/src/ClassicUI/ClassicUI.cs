/*
 * Builds and tears down the classic, pre-ribbon CommandBar interface and routes its clicks to the
 * add-in manager. Subclasses create buttons and menu items through the two factory methods,
 * passing embedded image resource paths and one of the protected click handlers. Each handler
 * writes to the shared `SettingsCreatePDF` object held by the add-in manager and then starts the
 * PDF action. `RemoveGui` finds the menu by its tag, deletes it, and disposes the bar wrapper it
 * was given.
 */
using System;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using stdole;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.Common.Enums;

namespace Welvitor.OfficeAddin.Net.ClassicUI
{
    public class ClassicUI
    {
        #region Consts

        protected const string ContextName = "Welvitor_ContextMenu";

        #endregion

        #region Members

        /// <summary>
        /// Owning connection. Every click handler reaches `AddinManager` through it, so
        /// `AddinManager` must be assigned before any button can be clicked.
        /// </summary>
        protected readonly Welvitor.OfficeAddin.Net.Connect.ConnectBase connectBase;

        #endregion 


        #region Constructor

        public ClassicUI(Welvitor.OfficeAddin.Net.Connect.ConnectBase connectBase)
        {
            this.connectBase = connectBase;
        }

        #endregion


        #region Classic UI methods
              
        /// <summary>
        /// Does nothing for a null bar. In every other case it disposes the `menuBar` wrapper, so
        /// the caller must not use it afterwards.
        /// </summary>
        protected void RemoveGui(CommandBar menuBar)
        {
            if (menuBar == null)
            {
                return;
            }

            // The third argument of `FindControl` is the Tag, so this matches controls whose Tag
            // equals the menu string. Passing `false` for Recursive keeps the search to this bar's
            // top level.
            CommandBarControl control = menuBar.FindControl(Type.Missing, Type.Missing, Welvitor.OfficeAddin.Net.UI.Properties.Strings.Menu_Welvitor, Type.Missing, false);

            if (null != control)
            {
                control.Delete();
            }

            menuBar.Dispose();
        }

        /// <summary>
        /// Adds a temporary button (the final `true`), so Office drops it when the application
        /// closes. It then sets the icon-and-caption style, the picture, an optional mask, the
        /// tooltip, a unique tag and the click handler.
        /// </summary>
        protected virtual CommandBarButton CreateWelvitorToolbarButton(CommandBar parent, string button, string resourcePath, string resourceMaskPath, CommandBarButton_ClickEventHandler clickEventHandler)
        {
            var menuButton = (CommandBarButton)parent.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            try
            {
                menuButton.Style = MsoButtonStyle.msoButtonIconAndCaption;
                menuButton.Picture = (stdole.Picture)ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(resourcePath));
                // The mask is optional: a null or empty path skips it, and the picture is shown
                // without transparency.
                if (!string.IsNullOrEmpty(resourceMaskPath))
                {
                    menuButton.Mask = ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(resourceMaskPath)) as stdole.Picture;
                }
                // Only the tooltip gets the text here; the menu-item variant sets `Caption`
                // instead.
                menuButton.TooltipText = button;
                // The appended GUID gives two buttons with the same text different tags.
                menuButton.Tag = button + System.Guid.NewGuid().ToString();
                if (clickEventHandler != null) menuButton.ClickEvent += clickEventHandler;
                menuButton.Visible = true;
            }
            catch (Exception)
            {
                // Removes the half-built button so no broken control stays on the bar, then
                // rethrows so the caller's catch can undo the whole bar.
                menuButton.Delete();
                throw;
            }
         
            return menuButton;
        }

        /// <summary>
        /// Same construction as the toolbar button, but the text goes into `Caption` and `Visible`
        /// is not set.
        /// </summary>
        protected virtual CommandBarButton CreateWelvitorMenuItem(CommandBarPopup parent, string menu, string resourcePath, string resourceMaskPath, CommandBarButton_ClickEventHandler clickEventHandler)
        {
            var menuButton = (CommandBarButton)parent.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            try
            {
                menuButton.Picture = (stdole.Picture)ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(resourcePath));
                menuButton.Style = MsoButtonStyle.msoButtonIconAndCaption;
                menuButton.Caption = menu;
                menuButton.Tag = menu + System.Guid.NewGuid().ToString();
                if (!string.IsNullOrEmpty(resourceMaskPath))
                {
                    menuButton.Mask = ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(resourceMaskPath)) as stdole.Picture;
                }
                if (clickEventHandler != null) menuButton.ClickEvent += clickEventHandler;
            }
            catch (Exception)
            {
                menuButton.Delete();
                throw;
            }

            return menuButton;
        }

        #endregion


        #region Classic UI buttons handlers
        
        protected void OnClickCreatePDFFromActiveDocument(CommandBarButton button, ref bool CancelDefault)
        {
            // The data source lives in shared settings and keeps whatever the last action set, so
            // each handler sets it before creating the PDF.
            this.connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.FromActiveDocument;
            this.connectBase.AddinManager.CreatePDF();
        }

        protected void OnClickCreateSecurePDFFromActiveDocument(CommandBarButton button, ref bool CancelDefault)
        {
            // Secure mode is switched on only for this call and switched off after `CreatePDF`
            // returns, so later plain PDF actions are not secure.
            this.connectBase.AddinManager.SettingsCreatePDF.CreationSecure = true;
            this.connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.FromActiveDocument;
            this.connectBase.AddinManager.CreatePDF();
            this.connectBase.AddinManager.SettingsCreatePDF.CreationSecure = false;
        }
        
        protected void OnClickSettingsButton(CommandBarButton button, ref bool CancelDefault)
        {
            this.connectBase.AddinManager.ShowAdvancedSettingsDialog();
        }
        #endregion
    }
}
