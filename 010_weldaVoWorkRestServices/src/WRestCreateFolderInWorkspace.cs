namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// POST a new folder directly under a workspace: libraries/{library}/workspaces/{id}/folders.
    /// </summary>
    public class WRestCreateFolderInWorkspace : WRestCreateFolder
    {
        private const string OPERATION = "libraries/{0}/workspaces/{1}/folders";

        public WRestCreateFolderInWorkspace(string library, string workspaceId) : base(OPERATION, library, workspaceId)
        {
        }
    }
}
