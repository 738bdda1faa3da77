namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    public interface IWGridViewFields
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWGridViewField[] FolderList
        {
            // Column list for folder views.
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>

        IWGridViewField[] DocumentList
        {
            // Column list for document views.
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWGridViewField[] EMailList
        {
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWGridViewField[] Custom1List
        {
            // Column list for custom views.
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWGridViewField[] WorkspaceList
        {
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWGridViewField[] Workspace_ShortcutList
        {
            // Shortcut lists are kept apart from the workspace and document lists, so shortcuts
            // can show other columns.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWGridViewField[] Document_ShortcutList
        {
            get;
            set;
        }
    }
}
