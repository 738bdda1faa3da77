/*
 * Holds the string ids of controls in the open and save dialogs as constants compiled into the
 * assemblies that use them. Most open ids have a save twin built the same way under a different
 * group name: imTopButtons against imTopSaveButtons, imGrpOpenInfo against imGrpSaveInfo, and
 * grpBoxWOpen against grpBoxWSave.
 */
namespace weldaVo.Utilities
{
  public static class iFilterMap
  {
    //Add new servers (browse buttons) is open dialog
    public const string ID_BROWSE_DOCUMENTS = "imTopButtons.BrowseDocuments";
    /// <summary>
    /// The folder, matter and favorite browse ids have save twins under imTopSaveButtons, while the
    /// document browse id above has none.
    /// </summary>
    public const string ID_BROWSE_FOLDERS = "imTopButtons.BrowseFolders";
    public const string ID_BROWSE_MATTERS = "imTopButtons.BrowseMatters";
    public const string ID_BROWSE_FAVORITES = "imTopButtons.BrowseFavorites";
    /// <summary>
    /// Reload sits in imGrpOpenInfo rather than imTopButtons, so it starts with S_OPEN_GROUPINFO
    /// and is caught by a prefix test on that group.
    /// </summary>
    public const string ID_BROWSE_RELOAD = "imGrpOpenInfo.Reload";
    //Add new servers (browse buttons) is save dialog
    public const string ID_BROWSE_SAVE_FOLDERS = "imTopSaveButtons.BrowseFolders";
    public const string ID_BROWSE_SAVE_MATTERS = "imTopSaveButtons.BrowseMatters";
    public const string ID_BROWSE_SAVE_FAVORITES = "imTopSaveButtons.BrowseFavorites";
    public const string ID_BROWSE_SAVE_RELOAD = "imGrpSaveInfo.Reload";

    //Saved Searches, Folders, Matters are in the LoadServer/GroupInfo
    public const string S_OPEN_GROUPINFO = "imGrpOpenInfo";
    /// <summary>
    /// A bare group name with no dot; every later id in the matching imGrp group is this name plus
    /// a dot and a suffix.
    /// </summary>
    public const string S_SAVE_GROUPINFO = "imGrpSaveInfo";

    //Subfilter separator
    public const string S_SUBFILDER_SEP = "imGrpOpenInfo.SubFilter.HorizontalSeparator";
    public const string S_SAVE_SUBFILDER_SEP = "imGrpSaveInfo.SubFilter.HorizontalSeparator";

    //Subfilter based on document entries
    public const string S_SUBFILTER_PARTIAL = "imGrpOpenInfo.FilterType";
    /// <summary>
    /// FilterTypeAll, FilterTypeLimit and FilterTypeOffline each extend S_SUBFILTER_PARTIAL, so a
    /// prefix test on it matches all three.
    /// </summary>
    public const string ID_OPEN_FILTER_ALL = "imGrpOpenInfo.FilterTypeAll";
    public const string ID_OPEN_FILTER_LIMITED = "imGrpOpenInfo.FilterTypeLimit";
    public const string ID_OPEN_FILTER_OFFLINE = "imGrpOpenInfo.FilterTypeOffline";
    public const string S_SAVE_SUBFILTER_PARTIAL = "imGrpSaveInfo.FilterType";
    /// <summary>
    /// Same shape for the save dialog, each extending S_SAVE_SUBFILTER_PARTIAL.
    /// </summary>
    public const string ID_SAVE_FILTER_ALL = "imGrpSaveInfo.FilterTypeAll";
    public const string ID_SAVE_FILTER_LIMITED = "imGrpSaveInfo.FilterTypeLimit";
    public const string ID_SAVE_FILTER_OFFLINE = "imGrpSaveInfo.FilterTypeOffline";

    //Groups with new or recently profiled documents in the combo
    public const string S_RECENT_IMG_OPEN = "grpBoxWOpen.Recent.IMG.Open";
    /// <summary>
    /// S_RECENT_IMG_OPEN and S_RECENT_OPEN share grpBoxWOpen.Recent., but neither is a prefix of
    /// the other, because IMG comes before Open.
    /// </summary>
    public const string S_RECENT_OPEN = "grpBoxWOpen.Recent.Open";
    public const string S_RECENT_WhEREUSED = "grpBoxWOpen.WhereUsed";
    public const string S_SEPARATOR = "grpBoxWOpen.container.HorizontalSeparator";

    /// <summary>
    /// The save twins end in Save where the open ones end in Open, in addition to using the
    /// grpBoxWSave group.
    /// </summary>
    public const string S_SAVE_RECENT_IMG_SAVE = "grpBoxWSave.Recent.IMG.Save";
    public const string S_SAVE_RECENT_SAVE = "grpBoxWSave.Recent.Save";
    public const string S_SAVE_RECENT_WhEREUSED = "grpBoxWSave.WhereUsed";
    public const string S_SAVE_SEPARATOR = "grpBoxWSave.container.HorizontalSeparator";
  }
}
