namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// POST a new folder under a tab: libraries/{library}/tabs/{id}/subfolders.
    /// </summary>
    public class WRestCreateFolderInTab : WRestCreateFolder
    {
        private const string OPERATION = "libraries/{0}/tabs/{1}/subfolders";

        public WRestCreateFolderInTab(string library, string tabId) : base(OPERATION, library, tabId)
        {
        }
    }
}
