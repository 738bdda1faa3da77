/*
 * Declares click handlers for classic command-bar buttons, plus a delegate with the same signature
 * so each handler can be attached; setting CancelDefault suppresses the button's default action.
 */
using NetOffice.OfficeApi;

namespace Welvitor.OfficeAddin.Net.Wrappers
{
    internal delegate void UIClassicClickEventHandler(CommandBarButton button, ref bool CancelDefault);

    internal interface IUIClassicEventHandler
    {
        void OnClickCreatePDFFromEmail(CommandBarButton button, ref bool CancelDefault);

        void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault);

        void OnClickCreatePDFFromFolder(CommandBarButton button, ref bool CancelDefault);

        void OnClickCreatePDFFromText(CommandBarButton button, ref bool CancelDefault);

        void OnClickSettingsButton(CommandBarButton button, ref bool CancelDefault);
    }
}
