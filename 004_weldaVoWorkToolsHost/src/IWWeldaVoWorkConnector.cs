/*
 * Opens server documents from links normally, protected or read-only, and saves and syncs a local
 * file back.
 */
namespace weldaVo.Work.Tools.Host
{
    public interface IWWeldaVoWorkConnector
    {
        void OpenDocumentFromLink(string link);
        void OpenDocumentProtectedFromLink(string link);
        void OpenDocumentReadonlyFromLink(string link);
        void SavenSyncFromFile(string fileName);
    }
}
