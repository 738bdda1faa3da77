namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// What feature has been enabled to use (that might be blocked previously)
    /// </summary>
    public enum EnumCheckpointEnabledFeature
    {
        /// <summary>
        /// Features unblocked at a checkpoint; values are positional, so insert new members only at
        /// the end.
        /// </summary>
        SyncOfflineOnStartup,
        ShowOfflinePane,
        GetFolders,
        GetMyCheckedoutFiles,
        GetMyMatters,
        GetMyFavorites,
        GetRecentFiles,
        GetRecentMatters,
        GetRecentOfflineFiles,
        GetRecentOfflineMatters,
        SwitchServer,
        WorkspaceSearchView,
        WorkspaceSearchViewExpand,
        LinksToFilesPaneUpdated,
        /// <summary>
        /// Names a completion event instead of a fetch, for callers waiting on startup or pane
        /// actions.
        /// </summary>
        OfficeAddinStartupComplete,
        TaskPaneActionComplete,
        EmailFiling,
        MoveOutlookFolder,
        CopyOutlookFolder,
    }
}
