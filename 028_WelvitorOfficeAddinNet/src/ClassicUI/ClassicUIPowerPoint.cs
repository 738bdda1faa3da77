using System;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using _PowerPoint = NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.Exceptions;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.Connect;
using Welvitor.OfficeAddin.Net.Common;

namespace Welvitor.OfficeAddin.Net.ClassicUI
{
    /// <summary>
    /// The ClassicUI is the "traditional" UI of Office (command bars/ toolbars/ menubars). 
    /// The ClassicUI for PowerPoint contains
    ///   - Toolbar Buttons that create a PDF, a secure PDF, a PDF attached to an email, and one that opens the Addin Properties Window.
    ///   - A Welvitor PDF Tools Menu with the same options as the Toolbar Buttons.
    /// </summary>
    public class ClassicUIPowerPoint : ClassicUI
    {
        /// <summary>
        /// creates new ClassicUIPowerPoint object
        /// </summary>
        /// <param name="connectBase"></param>
        public ClassicUIPowerPoint(ConnectBase connectBase)
            : base(connectBase)
        {
        }

        /// <summary>
        /// Runs once per start; the bar and the menu are each added inside their own try, so one
        /// failing does not stop the other.
        /// </summary>
        public void SetupClassicGui()
        {
            SetupGui();
        }

        /// <summary>
        /// Creates the gui for actions that work on a certain, explicitly specified document path
        /// </summary>
        private void SetupGui()
        {
            // Only logs the call stack at debug level; it has no effect on the UI.
            Logger.LogStack(Level.Debug);
            // add actions only for a particular document in the UI
            _PowerPoint.Application application = ((ConnectPowerPoint)connectBase).PowerPointApplication;

            // The toolbar goes first, but the menu does not depend on it.
            CreateWelvitorCommandBar(application);
            CreateWelvitorMenu(application);
        }

        /// <summary>
        /// Create a command bar to the commandbar collection when it does not exist.
        /// This method adds the "Welvitor Buttons" (Create PDF, Create Secure PDF, Create PDF and Email, Settings)
        /// </summary>
        private void CreateWelvitorCommandBar(_PowerPoint.Application PowerPointApplication)
        {
            Logger.LogStack(Level.Debug, PowerPointApplication);
            CommandBar commandBar = null;
            try
            {
                // The last argument makes the bar temporary, so it is rebuilt on each start rather
                // than stored by PowerPoint.
                commandBar = PowerPointApplication.CommandBars.Add(Strings.WelvitorToolBar, MsoBarPosition.msoBarTop, Type.Missing, true);
                commandBar.Visible = true;
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreatePDF, @".UIResources.ContextMenu.create_pdf.png", @".UIResources.ContextMenu.create_pdf_mask.bmp", OnClickCreatePDFFromActiveDocument);
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreateSecurePDF, @".UIResources.ContextMenu.create_secure_pdf.png", @".UIResources.ContextMenu.create_secure_pdf_mask.bmp", OnClickCreateSecurePDFFromActiveDocument);
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreatePDFAndEmail, @".UIResources.ContextMenu.context_create_pdf_from_email.png", @".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", OnClickCreatePDFFromAttachments);
                CreateWelvitorToolbarButton(commandBar, Strings.Menu_Settings, @".UIResources.ContextMenu.settings.png", @".UIResources.ContextMenu.settings_mask.bmp", OnClickSettingsButton);
            }
            catch (Exception ex)
            {
                // Add throws if a bar of this name already exists; the error is logged and startup
                // continues.
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                //We couldn't add the CommandBar (probably already exists)
                if (commandBar != null)
                {
                    // A bar left with only some of its buttons is removed rather than shown.
                    commandBar.Delete();
                }
            }

        }

        /// <summary>
        /// Creates the Welvitor menu
        /// </summary>
        private void CreateWelvitorMenu(_PowerPoint.Application PowerPointApplication)
        {
            Logger.LogStack(Level.Debug, PowerPointApplication);
            CommandBarPopup popup = null;
            try
            {
                // Add a popup to the top level menu bar
                popup = (CommandBarPopup)PowerPointApplication.CommandBars["Menu Bar"].Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
                // The caption is the key ClassicUIOutlook uses to look this menu up; the tag is
                // set to the same text.
                popup.Caption = Strings.Menu_Welvitor;
                popup.Tag = Strings.Menu_Welvitor;

                CreateWelvitorMenuItem(popup, Strings.Button_CreatePDF, @".UIResources.ContextMenu.create_pdf.png", @".UIResources.ContextMenu.create_pdf_mask.bmp", OnClickCreatePDFFromActiveDocument);
                CreateWelvitorMenuItem(popup, Strings.Button_CreateSecurePDF, @".UIResources.ContextMenu.create_secure_pdf.png", @".UIResources.ContextMenu.create_secure_pdf_mask.bmp", OnClickCreateSecurePDFFromActiveDocument);
                CreateWelvitorMenuItem(popup, Strings.Button_CreatePDFAndEmail, @".UIResources.ContextMenu.context_create_pdf_from_email.png", @".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", OnClickCreatePDFFromAttachments);
                CreateWelvitorMenuItem(popup, Strings.Menu_Settings, @".UIResources.ContextMenu.settings.png", @".UIResources.ContextMenu.settings_mask.bmp", OnClickSettingsButton);

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            //Something went horribly wrong here, as we couldnt add the menu item, we need to remove the popup
                if (popup != null)
                {
                    // The popup is deleted so no empty or half-filled menu is left in the menu
                    // bar.
                    popup.Delete();
                }
            }
        }

        /// <summary>
        /// EventHandler when the "Create PDF and Email" Button is Clicked. This is used in the ClassicUI
        /// </summary>
        private void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
        {
            // In PowerPoint this button means "PDF and e-mail", so the source is Email and the
            // result is attached rather than only created.
            connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Email;
            connectBase.AddinManager.CreatePDFAndAttach();
        }
    }
}
