/*
 * Routes classic menu and toolbar clicks to the add-in's ConnectOutlook instance. Each PDF click
 * handler first sets the shared PDFDataSource on AddinManager.SettingsCreatePDF and then calls
 * CreatePDF on the same AddinManager, and the chosen source stays set after the call. The settings
 * click opens the advanced settings dialog instead. UIClassicExplorer subscribes these methods to
 * its own click events, and the button and CancelDefault arguments are not used here.
 */
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Connect;

namespace Welvitor.OfficeAddin.Net.Wrappers
{
    /// <summary>
    /// UIClassic requires a class that implements this interface - this is the one
    /// </summary>
    internal class UIClassicEventHandler : IUIClassicEventHandler
    {
        public ConnectOutlook ConnectOutlook { get; private set; }
        /// <summary>
        /// The instance is kept for the handler's lifetime. A null instance makes every click throw
        /// at the first property access.
        /// </summary>
        public UIClassicEventHandler(ConnectOutlook instance)
        {
            ConnectOutlook = instance;
        }

        public void OnClickCreatePDFFromEmail(CommandBarButton button, ref bool CancelDefault)
        {
            ConnectOutlook.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.INTERNET_EMAIL_SELECTED;
            ConnectOutlook.AddinManager.CreatePDF();
        }

        public void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
        {
            ConnectOutlook.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.INTERNET_EMAIL_ATTACHMENTS_SELECTED;
            ConnectOutlook.AddinManager.CreatePDF();
        }

        public void OnClickCreatePDFFromFolder(CommandBarButton button, ref bool CancelDefault)
        {
            ConnectOutlook.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.INTERNET_EMAIL_FOLDER_SELECTED;
            ConnectOutlook.AddinManager.CreatePDF();
        }

        public void OnClickCreatePDFFromText(CommandBarButton button, ref bool CancelDefault)
        {
            ConnectOutlook.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.SELECTED_TEXT;
            ConnectOutlook.AddinManager.CreatePDF();
        }

        public void OnClickSettingsButton(CommandBarButton button, ref bool CancelDefault)
        {
            ConnectOutlook.AddinManager.ShowAdvancedSettingsDialog();
        }
    }
}
