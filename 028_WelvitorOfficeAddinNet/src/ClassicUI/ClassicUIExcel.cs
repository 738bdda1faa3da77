/*
 * Adds to Excel a temporary top toolbar and a popup on the worksheet menu bar, each carrying the
 * same four entries: PDF, secure PDF, PDF and email, and settings. `SetupClassicGui` is the entry
 * point. It reads the Excel application by casting the shared connection to `ConnectExcel`, so
 * this class must be built with an Excel connection. The toolbar and the menu each catch their own
 * errors, log them and delete what they added, so a failure in one still lets the other be built.
 * Clicks go to the base handlers, plus one local handler for PDF and email.
 */
using System;
using NetOffice.ExcelApi;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Connect;
using Welvitor.OfficeAddin.Net.UI.Properties;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;


namespace Welvitor.OfficeAddin.Net.ClassicUI
{
    public class ClassicUIExcel: ClassicUI
    {
        #region Constructor

        public ClassicUIExcel(ConnectBase connectBase)
            :base(connectBase)
        {
            
        }

        #endregion


        #region Classic UI methods

        public void SetupClassicGui()
        {
            SetupGui();
        }

        private void SetupGui()
        {
            Logger.LogStack(Level.Info);

            // The cast throws `InvalidCastException` for a non-Excel connection. Nothing here
            // catches it, so it propagates out of `SetupClassicGui`.
            var excel = ((ConnectExcel) connectBase).ExcelApplication;
            // The two builders are independent and each swallows its own failure, so the menu is
            // still attempted after a failed toolbar.
            CreateWelvitorCommandBar(excel);
            CreateWelvitorMenu(excel);
        }

        private void CreateWelvitorCommandBar(NetOffice.ExcelApi.Application ExcelApplication)
        {
            Logger.LogStack(Level.Info, ExcelApplication);

            CommandBar commandBar = null;
            try
            {
                // `CommandBars.Add` takes name, position, menu-bar flag and Temporary; `true`
                // keeps the bar from being saved into Excel's settings.
                commandBar = ExcelApplication.CommandBars.Add(Strings.WelvitorToolBar, MsoBarPosition.msoBarTop, Type.Missing, true);
                commandBar.Visible = true;
                // Each entry is given an icon resource and a matching mask resource; both are
                // passed as dot-prefixed resource suffixes.
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreatePDF, ".UIResources.ContextMenu.create_pdf.png", ".UIResources.ContextMenu.create_pdf_mask.bmp", OnClickCreatePDFFromActiveDocument);
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreateSecurePDF, ".UIResources.ContextMenu.create_secure_pdf.png", ".UIResources.ContextMenu.create_secure_pdf_mask.bmp", OnClickCreateSecurePDFFromActiveDocument);
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreatePDFAndEmail, ".UIResources.ContextMenu.context_create_pdf_from_email.png", ".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", OnClickCreatePDFFromAttachments);
                CreateWelvitorToolbarButton(commandBar, Strings.Menu_Settings, ".UIResources.ContextMenu.settings.png", ".UIResources.ContextMenu.settings_mask.bmp", OnClickSettingsButton);
            }
            catch (Exception e)
            {
                // A button that fails has already deleted itself. Deleting the whole bar here also
                // removes the earlier buttons, so no partial toolbar remains.
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
                
                if (commandBar != null)
                {
                    commandBar.Delete();
                }
            }
        }

        private void CreateWelvitorMenu(NetOffice.ExcelApi.Application ExcelApplication)
        {
            Logger.LogStack(Level.Info, ExcelApplication);

            CommandBarPopup welvitorMenu = null;
            try
            {
                // Indexes Excel's built-in menu bar by name and appends a temporary popup. If the
                // lookup throws, `welvitorMenu` stays null and the catch deletes nothing.
                welvitorMenu = (CommandBarPopup) ExcelApplication.CommandBars["Worksheet Menu Bar"].Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
                welvitorMenu.Caption = Strings.Menu_Welvitor;
                // The tag is the plain menu string with no GUID, which is the value the base
                // `RemoveGui` searches for with `FindControl`.
                welvitorMenu.Tag = Strings.Menu_Welvitor;

                CreateWelvitorMenuItem(welvitorMenu, Strings.Button_CreatePDF, ".UIResources.ContextMenu.create_pdf.png", ".UIResources.ContextMenu.create_pdf_mask.bmp", OnClickCreatePDFFromActiveDocument);
                CreateWelvitorMenuItem(welvitorMenu, Strings.Button_CreateSecurePDF, ".UIResources.ContextMenu.create_secure_pdf.png", ".UIResources.ContextMenu.create_secure_pdf_mask.bmp", OnClickCreateSecurePDFFromActiveDocument);
                CreateWelvitorMenuItem(welvitorMenu, Strings.Button_CreatePDFAndEmail, ".UIResources.ContextMenu.context_create_pdf_from_email.png", ".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", OnClickCreatePDFFromAttachments);
                CreateWelvitorMenuItem(welvitorMenu, Strings.Menu_Settings, ".UIResources.ContextMenu.settings.png", ".UIResources.ContextMenu.settings_mask.bmp", OnClickSettingsButton);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());

                // A failure part-way through removes the whole popup, including any items already
                // added under it.
                if (welvitorMenu != null)
                {
                    welvitorMenu.Delete();
                }
            }
        }

        private void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
        {
           // Despite the handler's name, the data source is set to the active document before
           // `CreatePDFAndAttach` runs.
           connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.FromActiveDocument;
           connectBase.AddinManager.CreatePDFAndAttach();
        }
        #endregion
    }
}
