/*
 * Adds a Welvitor PDF toolbar to Outlook mail inspectors and removes its click handlers when an
 * inspector goes away. SetupClassicGuiInInspector builds the toolbar for a mail item and stores
 * its buttons in the inspector's InspectorData. ReleaseInspectorResources later walks that same
 * list to detach handlers and empty it. Each click handler writes the PDF data source into the
 * shared AddinManager settings before starting PDF creation. SetupClassicGui does nothing here, so
 * the toolbar only comes from the per-inspector call.
 */
using System;

using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.Exceptions;
using Welvitor.OfficeAddin.Net.Convertor.MSOutlook;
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
    /// The ClassicUI is the "traditional" UI of Office (command bars, toolbars).
    /// The ClassicUI for Outlook needs to be handled per Inspector.
    /// </summary>
    public class ClassicUIOutlook : ClassicUI
    {
        public ClassicUIOutlook(ConnectBase connectBase)
            : base(connectBase)
        {
        }

        public void SetupClassicGuiInInspector(_Inspector inspector)
        {
            // Only inspectors showing a mail item get the toolbar; other item types return without
            // changes.
            if (inspector.CurrentItem is MailItem)
            {
                CommandBar menuBar = inspector.CommandBars["Menu Bar"];
                try
                {
                    // The indexer lookup is used as a presence check and its result is discarded.
                    // Any exception from it, not just a missing entry, leads into the catch that
                    // builds the toolbar.
                    CommandBarPopup popup = (CommandBarPopup)menuBar.Controls[Strings.Menu_Welvitor];
                }
                catch (Exception)
                {
                    // The arguments are name, top position, MenuBar false and Temporary true, so
                    // Office does not keep this toolbar after the application closes.
                    CommandBar toolBar = inspector.CommandBars.Add(Strings.WelvitorToolBar, NetOffice.OfficeApi.Enums.MsoBarPosition.msoBarTop, false, true);
                    toolBar.Visible = true;
                    // The buttons are kept per Inspector, so ReleaseInspectorResources detaches them.
                    var buttons = InspectorDataHolder.GetData(inspector).CommandBarButtonList;
                    buttons.Add(CreateWelvitorToolbarButton(toolBar, Strings.Button_CreatePDFFromEmail, @".UIResources.ContextMenu.context_create_pdf_from_email.png", @".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", OnClickCreatePDFFromActiveDocument));
                    buttons.Add(CreateWelvitorToolbarButton(toolBar, Strings.Button_CreatePDFFromAttachments, @".UIResources.ContextMenu.context_create_pdf_from_attachments.png", @".UIResources.ContextMenu.context_create_pdf_from_attachments_mask.bmp", OnClickCreatePDFFromAttachments));
                    buttons.Add(CreateWelvitorToolbarButton(toolBar, Strings.Button_CreatePDFFromFolder, @".UIResources.ContextMenu.context_create_pdf_from_folder.png", @".UIResources.ContextMenu.context_create_pdf_from_folder_mask.bmp", OnClickCreatePDFFromFolder));
                    buttons.Add(CreateWelvitorToolbarButton(toolBar, Strings.Button_CreatePDFFromTextSelected, @".UIResources.ContextMenu.context_create_pdf_from_selected_text.png", @".UIResources.ContextMenu.context_create_pdf_from_selected_text_mask.bmp", OnClickCreatePDFFromText));
                    buttons.Add(CreateWelvitorToolbarButton(toolBar, Strings.Menu_Settings, @".UIResources.ContextMenu.settings.png", @".UIResources.ContextMenu.settings_mask.bmp", OnClickSettingsButton));
                }
            }
        }

        public void SetupClassicGui()
        {
            // don't do anything, do the work in SetupClassicGuiInInspector
        }

        public void ReleaseInspectorResources(_Inspector inspector)
        {
            // sanity checks
            if (inspector == null)
            {
                return;
            }

            InspectorData data = InspectorDataHolder.GetData(inspector);
            if (data.CommandBarButtonList == null)
            {
                return;
            }

            // Iterating from the end lets RemoveAt shrink the list without shifting entries that
            // have not been visited yet.
            for (int i = data.CommandBarButtonList.Count - 1; i >= 0; i--)
            {
                CommandBarButton bButton = data.CommandBarButtonList[i];
                // The list does not record which handler each button got, so all five are
                // detached; removing a delegate that was never attached leaves the event
                // unchanged.
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromActiveDocument);
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromAttachments);
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromFolder);
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromText);
                bButton.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickSettingsButton);
                data.CommandBarButtonList[i] = null;
                data.CommandBarButtonList.RemoveAt(i);
            }
        }

        public void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
        {
            // The data source is stored in the shared settings because CreatePDF takes no argument
            // naming it. It must be set before the call.
            connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Attachments;
            connectBase.AddinManager.CreatePDF();
        }

        public void OnClickCreatePDFFromFolder(CommandBarButton button, ref bool CancelDefault)
        {
            // Same pattern as the attachments handler: set the source to Folder, then start
            // creation.
            connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Folder;
            connectBase.AddinManager.CreatePDF();
        }

        public void OnClickCreatePDFFromText(CommandBarButton button, ref bool CancelDefault)
        {
            // Same pattern: set the source to Text, then start creation.
            connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Text;
            connectBase.AddinManager.CreatePDF();
        }

    }
}
