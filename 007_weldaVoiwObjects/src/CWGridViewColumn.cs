using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The grid columns a user shows, one list per kind of object.
    /// </summary>
    public class CWGridViewColumn : IWGridViewFields
    {
        public IWGridViewField[] FolderList { get; set; }
        public IWGridViewField[] DocumentList { get; set; }
        public IWGridViewField[] EMailList { get; set; }
        public IWGridViewField[] Custom1List { get; set; }
        public IWGridViewField[] WorkspaceList { get; set; }
        public IWGridViewField[] Workspace_ShortcutList { get; set; }
        public IWGridViewField[] Document_ShortcutList { get; set; }
    }
}
