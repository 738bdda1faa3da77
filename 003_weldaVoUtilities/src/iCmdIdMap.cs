/*
 * Holds the string identifiers of commands and ribbon controls as constants, and many controls
 * have numbered variants with their own distinct ids. Because each value is const, it is copied
 * into every assembly that uses it at compile time, so a changed string takes effect there only
 * after that assembly is rebuilt. Many ids are literal prefixes of others, such as
 * weldaVo.WorkSiteSave before weldaVo.WorkSiteSave2 and weldaVo.WorkSiteSaveAs. Any match by
 * prefix rather than by equality therefore picks up those longer ids as well.
 */
namespace weldaVo.Utilities
{
  public static class iCmdIdMap
  {
    /// <summary>
    /// Constant names do not always match their strings; S_ON_CONNECT holds OnWSConnection and
    /// S_ON_DISCONNECT holds OnWSDisconnect, so search by value when tracing a command.
    /// </summary>
    public const string S_ON_FILE_SAVE = "OnFileSave";
    public const string S_ON_DELETE_DOC = "OnDeleteDoc";
    public const string S_ON_CONNECT = "OnWSConnection";
    /// <summary>
    /// Identifiers with the weldaVo. prefix are the add-in's own ribbon controls; unprefixed ones
    /// are command names.
    /// </summary>
    public const string S_ON_CONNECT_WHITERABBIT = "weldaVo.ConnectWRServer";
    /// <summary>
    /// Starts with weldaVo.Connect, as S_ON_CONNECT_WHITERABBIT does, but neither string is a
    /// prefix of the other, so each matches only itself.
    /// </summary>
    public const string S_ON_CONNECT_SERVER_LIST = "weldaVo.ConnectServerList";
    public const string S_ON_GET_WHITERABBIT_SERVERS = "weldaVo.GetWServers";
    /// <summary>
    /// Has the same value as S_WELDAVO_GROUP_CONNECT, so both names refer to one control; changing
    /// one string alone splits them.
    /// </summary>
    public const string S_GROUP_CONNECT_MENU = "weldaVo.GroupConnectionMenu";
    public const string S_ON_DISCONNECT = "OnWSDisconnect";
    public const string S_ON_WORK_OFFLINE = "weldaVo.WorkOffline";
    public const string S_ON_FILECLOSE = "OnWSFileClose";
    public const string S_ON_VIEWDOC = "ViewWSDocument";
    public const string S_ON_SAVEDOC_2_WS = "WSSaveDocument";
    public const string S_ON_UPDATE_INFOBAR = "OnUpdateProfileInfoBar";
    public const string S_ON_REFRESH_OBJ = "OnRefreshWSObject";
    public const string S_ON_OPEN_DOC = "OnWSOpenDocument";
    public const string S_ON_UPDATE_LINKS = "UpdateLinks";
    public const string S_ON_CLOSE_LINKS = "OnCloseLinks";
    public const string S_ON_CLOSE_DOC = "OnCloseDocument";
    public const string S_ON_WRITE_EDITED_PROFILE = "WriteEditedProfile";
    public const string S_SNAP_CONNECT_ON_DEMAND = "SnapConnectOnDemand";
    /// <summary>
    /// InsertWorkSiteLink is a prefix of InsertWorkSiteLink2 on the next line, so only an exact
    /// comparison tells them apart.
    /// </summary>
    public const string S_INSERT_LINK = "InsertWorkSiteLink";
    public const string S_INSERT_LINK2 = "InsertWorkSiteLink2";
    public const string S_EDIT_PROTECTED_FILE = "EditWorkSiteProtectedFile";
    public const string S_FILE_CONVERT_GROUP = "WorkSiteFileConvertGroup";
    public const string S_GET_DOC_CAPTION = "GetWDocumentCaption";
    public const string S_RECORD_FILEPRINT = "WRecordFilePrint";
    /// <summary>
    /// FileOpen is unprefixed and so belongs with the command names, while the next id,
    /// OpenFileFrom, is a prefixed control.
    /// </summary>
    public const string S_FILEOPEN = "FileOpen";
    public const string S_FILEOPENFROM = "weldaVo.OpenFileFrom";
    public const string S_WELDAVO_TAB = "weldaVo.TabWorkSite";
    /// <summary>
    /// weldaVo.WorkSiteOpen is a prefix of the three numbered ids below it; BSWorkSiteOpen is not,
    /// because BS follows the dot.
    /// </summary>
    public const string S_WELDAVO_OPEN = "weldaVo.WorkSiteOpen";
    public const string S_WELDAVO_OPEN1 = "weldaVo.WorkSiteOpen1";
    public const string S_WELDAVO_OPEN2 = "weldaVo.WorkSiteOpen2";
    public const string S_WELDAVO_OPEN3 = "weldaVo.WorkSiteOpen3";
    public const string S_WELDAVO_BS_OPEN = "weldaVo.BSWorkSiteOpen";
    /// <summary>
    /// weldaVo.WorkSiteSave is a prefix of Save2, Save3, SavenSync, SaveAsVersion and its numbered
    /// forms, SaveAsFixedFormatDoc and its 2 form, and SaveAs, so a prefix test on it matches all
    /// of them.
    /// </summary>
    public const string S_WELDAVO_SAVE = "weldaVo.WorkSiteSave";
    public const string S_WELDAVO_SAVE2 = "weldaVo.WorkSiteSave2";
    public const string S_WELDAVO_SAVE3 = "weldaVo.WorkSiteSave3";
    public const string S_WELDAVO_BS_SAVEAS = "weldaVo.BSWorkSiteSave";
    public const string S_WELDAVO_SAVE_SYNC = "weldaVo.WorkSiteSavenSync";
    /// <summary>
    /// The numbered SaveAsVersion ids extend this one, while BSWorkSiteSaveAsVersion starts with
    /// weldaVo.BS and is not matched by it.
    /// </summary>
    public const string S_WELDAVO_SAVEAS_VERSION = "weldaVo.WorkSiteSaveAsVersion";
    public const string S_WELDAVO_SAVEAS_VERSION2 = "weldaVo.WorkSiteSaveAsVersion2";
    public const string S_WELDAVO_SAVEAS_VERSION3 = "weldaVo.WorkSiteSaveAsVersion3";
    public const string S_WELDAVO_BS_SAVEAS_VERSION = "weldaVo.BSWorkSiteSaveAsVersion";
    public const string S_WELDAVO_NGC_TOGGLE = "weldaVo.WorkSiteNgcToggle";
    public const string S_WELDAVO_OPENSAVE = "weldaVo.OpenSave";
    public const string S_WELDAVO_SAVEAS_FIXED_FORMAT = "weldaVo.WorkSiteSaveAsFixedFormatDoc";
    public const string S_WELDAVO_SAVEAS_FIXED_FORMAT2 = "weldaVo.WorkSiteSaveAsFixedFormatDoc2";
    /// <summary>
    /// A prefix of the SaveAsVersion and SaveAsFixedFormatDoc ids above, so a prefix match on it
    /// reaches them too.
    /// </summary>
    public const string S_WELDAVO_SAVEAS = "weldaVo.WorkSiteSaveAs";
    public const string S_WELDAVO_SAVEFILETO = "weldaVo.SaveFileTo";
    /// <summary>
    /// EditProfile is a prefix of EditProfile2 and EditProfile3; S_ON_WRITE_EDITED_PROFILE is a
    /// separate, unprefixed command.
    /// </summary>
    public const string S_WELDAVO_EDIT_PROFILE = "weldaVo.EditProfile";
    public const string S_WELDAVO_EDIT_PROFILE2 = "weldaVo.EditProfile2";
    public const string S_WELDAVO_EDIT_PROFILE3 = "weldaVo.EditProfile3";
    public const string S_WELDAVO_SYNC_OFFLINE = "weldaVo.SyncOffline";
    /// <summary>
    /// EditLinksToFiles is a prefix of EditLinksToFiles2, while LinksToFilesBanner shares only the
    /// weldaVo. start.
    /// </summary>
    public const string S_WELDAVO_EDITLINKSTOFILES = "weldaVo.EditLinksToFiles";
    public const string S_WELDAVO_EDITLINKSTOFILES2 = "weldaVo.EditLinksToFiles2";
    public const string S_WELDAVO_LINKSTOFILES_BANNER = "weldaVo.LinksToFilesBanner";
    /// <summary>
    /// weldaVo.CopyLink is a prefix of weldaVo.CopyLinkNGC (S_WELDAVO_SUB_GROUP_COPY_NGC) but not
    /// of NGCCopyLink, where NGC comes first.
    /// </summary>
    public const string S_WELDAVO_COPY_LINK = "weldaVo.CopyLink";
    public const string S_WELDAVO_NGC_COPY_LINK = "weldaVo.NGCCopyLink";
    public const string S_WELDAVO_SEND_READONLY_WORKSITE_LINK = "weldaVo.SendReadonlyWorkSiteLink";
    public const string S_WELDAVO_SEND_EDIT_WORKSITE_LINK = "weldaVo.SendEditWorkSiteLink";
    public const string S_WELDAVO_COPY_READONLY_LINK_NGC = "weldaVo.CopyReadonlyLinkNGC";
    public const string S_WELDAVO_COPY_EDIT_LINK_NGC = "weldaVo.CopyEditLinkNGC";
    /// <summary>
    /// Uses a grpBox prefix, unlike the other entries, so lookups by the weldaVo. prefix will not
    /// find it.
    /// </summary>
    public const string S_GROUP_NEW_DOCUMENT = "grpBoxWorkSiteSave.RecentMatters";
    /// <summary>
    /// DocActivities is a prefix of its 2 and 3 forms.
    /// </summary>
    public const string S_WELDAVO_DOC_ACTIVITIES = "weldaVo.DocActivities";
    public const string S_WELDAVO_DOC_ACTIVITIES2 = "weldaVo.DocActivities2";
    public const string S_WELDAVO_DOC_ACTIVITIES3 = "weldaVo.DocActivities3";
    /// <summary>
    /// The Group and Label ids are the ManageDocument id plus a dot and a suffix, so all three
    /// share the weldaVo.ManageDocument start.
    /// </summary>
    public const string S_WELDAVO_MANAGE_DOC_GROUP = "weldaVo.ManageDocument.Group";
    public const string S_WELDAVO_MANAGE_DOC = "weldaVo.ManageDocument";
    public const string S_WELDAVO_MANAGE_DOC_LABEL = "weldaVo.ManageDocument.Label";
    /// <summary>
    /// WorkSiteFile is a prefix of WorkSiteFile2.
    /// </summary>
    public const string S_WELDAVO_WORKSITE_FILE = "weldaVo.WorkSiteFile";
    public const string S_WELDAVO_WORKSITE_FILE2 = "weldaVo.WorkSiteFile2";
    public const string S_WELDAVO_UPGRADE_DOC = "weldaVo.WorkSiteUpgradeDocument";
    public const string S_WELDAVO_CONVERT_FILE = "weldaVo.FileConversion";
    public const string S_WELDAVO_SEND_LINK_LABEL = "weldaVo.WorkSiteSendLinkLabel";
    /// <summary>
    /// Equal to S_SEND_WSLINK, so a switch cannot list both as case labels; it is also a prefix of
    /// the ids ending in 1, 12, 13 and 2 and of the NGC ids, so a prefix test on it matches those
    /// too.
    /// </summary>
    public const string S_WELDAVO_SEND_LINK = "weldaVo.SendWorkSiteLink";
    public const string S_WELDAVO_SEND_LINK1 = "weldaVo.SendWorkSiteLink1";
    public const string S_WELDAVO_SEND_LINK2 = "weldaVo.SendWorkSiteLink12";
    public const string S_WELDAVO_SEND_LINK3 = "weldaVo.SendWorkSiteLink13";
    /// <summary>
    /// SendWorkSiteCopy is a prefix of SendWorkSiteCopy2; neither begins with SendWorkSiteLink.
    /// </summary>
    public const string S_WELDAVO_SEND_COPY = "weldaVo.SendWorkSiteCopy";
    public const string S_WELDAVO_SEND_COPY2 = "weldaVo.SendWorkSiteCopy2";
    /// <summary>
    /// Each id in this run has a 2 form that starts with it: InsertWorkSiteHyperLink,
    /// WorkSitePicture, ReplaceWorkSiteLinks, EditWorkSiteLinks and ImportWorkSiteLinks.
    /// </summary>
    public const string S_WELDAVO_INSERT_HYPERLINK = "weldaVo.InsertWorkSiteHyperLink";
    public const string S_WELDAVO_INSERT_HYPERLINK2 = "weldaVo.InsertWorkSiteHyperLink2";
    public const string S_WELDAVO_INSERT_PICTURE = "weldaVo.WorkSitePicture";
    public const string S_WELDAVO_INSERT_PICTURE2 = "weldaVo.WorkSitePicture2";
    public const string S_WELDAVO_REPLACE_LINKS = "weldaVo.ReplaceWorkSiteLinks";
    public const string S_WELDAVO_REPLACE_LINKS2 = "weldaVo.ReplaceWorkSiteLinks2";
    public const string S_WELDAVO_EDIT_LINKS = "weldaVo.EditWorkSiteLinks";
    public const string S_WELDAVO_EDIT_LINKS2 = "weldaVo.EditWorkSiteLinks2";
    public const string S_WELDAVO_IMPORT_LINKS = "weldaVo.ImportWorkSiteLinks";
    public const string S_WELDAVO_IMPORT_LINKS2 = "weldaVo.ImportWorkSiteLinks2";
    public const string S_WELDAVO_RENDERED_IMAGE = "weldaVo.GetRenderedImage";
    public const string S_WELDAVO_LOCAL = "weldaVo.Local";
    /// <summary>
    /// Versions and ClauseFinder follow the same pattern with 2 and 3 forms; GroupResearch has no
    /// numbered form.
    /// </summary>
    public const string S_WELDAVO_VERSIONS = "weldaVo.Versions";
    public const string S_WELDAVO_VERSIONS2 = "weldaVo.Versions2";
    public const string S_WELDAVO_VERSIONS3 = "weldaVo.Versions3";
    public const string S_WELDAVO_RESEARCH = "weldaVo.GroupResearch";
    public const string S_WELDAVO_CLAUSEFINDER = "weldaVo.ClauseFinder";
    public const string S_WELDAVO_CLAUSEFINDER2 = "weldaVo.ClauseFinder2";
    public const string S_WELDAVO_CLAUSEFINDER3 = "weldaVo.ClauseFinder3";
    public const string S_WELDAVO_WS_OPTIONS = "weldaVo.MenuWorkSiteOptions";
    /// <summary>
    /// These ids share the start weldaVo.Coauthor, as S_WELDAVO_COAUTHOROPEN below does, so a
    /// prefix test on that start matches seven ids.
    /// </summary>
    public const string S_COAUTHOR_SHARE = "weldaVo.CoauthorShare";
    public const string S_COAUTHOR_UNLOCK = "weldaVo.CoauthorUnlock";
    public const string S_COAUTHOR_SYNC = "weldaVo.CoauthorSync";
    public const string S_COAUTHOR_VER_HISTORY = "weldaVo.CoauthorVersionHistory";
    public const string S_COAUTHOR_STOP = "weldaVo.CoauthorStop";
    public const string S_COAUTHOR_WORKLIST = "weldaVo.CoauthorWorklist";
    /// <summary>
    /// Duplicates S_WELDAVO_SEND_LINK; S_SEND_WSLINK2 is a separate id ending in 2.
    /// </summary>
    public const string S_SEND_WSLINK = "weldaVo.SendWorkSiteLink";
    /// <summary>
    /// Starts with the S_SEND_WSLINK value, so only exact comparison separates the two.
    /// </summary>
    public const string S_SEND_WSLINK2 = "weldaVo.SendWorkSiteLink2";
    public const string S_WELDAVO_BACKSTAGE_VIEW_OPEN = "weldaVo.BackstageViewOpenMenu";
    public const string S_WELDAVO_GROUP_HELP = "weldaVo.GroupWorkSiteHelp";
    public const string S_WELDAVO_GROUP_OPTIONS = "weldaVo.GroupWorkSiteOptions";
    /// <summary>
    /// GroupWorkSiteReview and GroupWorkSiteMailMerge each have a 2 form that starts with them;
    /// GroupWorkSiteInsert2 has no unnumbered form in this class.
    /// </summary>
    public const string S_WELDAVO_GROUP_REVIEW = "weldaVo.GroupWorkSiteReview";
    public const string S_WELDAVO_GROUP_REVIEW2 = "weldaVo.GroupWorkSiteReview2";
    /// <summary>
    /// weldaVo.WorkSiteCompare is a prefix of the CompareDocuments and CompareMergeDocuments ids
    /// and their 2 forms, but not of CompareMergeMailedFile, which lacks WorkSite.
    /// </summary>
    public const string S_WELDAVO_COMPARE = "weldaVo.WorkSiteCompare";
    public const string S_WELDAVO_GROUP_MAILMERGE2 = "weldaVo.GroupWorkSiteMailMerge2";
    public const string S_WELDAVO_GROUP_INSERT2 = "weldaVo.GroupWorkSiteInsert2";
    public const string S_WELDAVO_GROUP_PROPERTIES = "weldaVo.GroupWorkSiteProperties";
    /// <summary>
    /// weldaVo.GroupSendMenu is a prefix of GroupSendMenuNGC.
    /// </summary>
    public const string S_WELDAVO_GROUP_SEND = "weldaVo.GroupSendMenu";
    public const string S_WELDAVO_GROUP_SEND_NGC = "weldaVo.GroupSendMenuNGC";
    public const string S_WELDAVO_SUB_GROUP_SEND_NGC = "weldaVo.SendWorkSiteLinkNGC";
    public const string S_WELDAVO_SUB_GROUP_SEND_NGC2 = "weldaVo.SendWorkSiteLinkNGC2";
    public const string S_WELDAVO_SUB_GROUP_COPY_NGC = "weldaVo.CopyLinkNGC";
    /// <summary>
    /// Equal in value to S_GROUP_CONNECT_MENU, so C# rejects a switch that lists both as case
    /// labels.
    /// </summary>
    public const string S_WELDAVO_GROUP_CONNECT = "weldaVo.GroupConnectionMenu";
    public const string S_WELDAVO_GROUP_COAUTHORING = "weldaVo.GroupCoauthoring";
    public const string S_WELDAVO_GROUP_NGC = "weldaVo.GroupNextGenerationCoAuthoring";
    /// <summary>
    /// The names say GODRIVE, but the values are TaskWorkSiteOpen and TaskSaveAs; neither starts
    /// with weldaVo.WorkSite, so the prefix relations above do not reach them.
    /// </summary>
    public const string S_WELDAVO_GODRIVE_TASKOPEN = "weldaVo.TaskWorkSiteOpen";
    public const string S_WELDAVO_GODRIVE_TASKSAVEAS = "weldaVo.TaskSaveAs";
    public const string S_WELDAVO_MERGEMAILEDFILE = "weldaVo.CompareMergeMailedFile";
    /// <summary>
    /// WorkSiteInsertFooter is a prefix of its 2 form; WorkSiteInsertField is a separate id and
    /// does not start with the Field. prefix below.
    /// </summary>
    public const string S_WELDAVO_GETFOOTER = "weldaVo.WorkSiteInsertFooter";
    public const string S_WELDAVO_GETFOOTER2 = "weldaVo.WorkSiteInsertFooter2";
    public const string S_WELDAVO_INSERTFIELD = "weldaVo.WorkSiteInsertField";
    /// <summary>
    /// A prefix rather than a full id; it is joined with a field name, giving ids such as
    /// weldaVo.Field. followed by that name.
    /// </summary>
    public const string S_WELDAVO_INSERTFIELDPREFIX = "weldaVo.Field.";
    public const string S_WELDAVO_COAUTHOROPEN = "weldaVo.CoauthorOpen";
    public const string S_WELDAVO_COMPARE_DOCS = "weldaVo.WorkSiteCompareDocuments";
    /// <summary>
    /// CompareDocuments is a prefix of CompareDocuments2, and CompareMergeDocuments of its 2 form.
    /// </summary>
    public const string S_WELDAVO_COMPARE_DOCS2 = "weldaVo.WorkSiteCompareDocuments2";
    public const string S_WELDAVO_COMPARE_MERGE_DOCS = "weldaVo.WorkSiteCompareMergeDocuments";
    public const string S_WELDAVO_COMPARE_MERGE_DOCS2 = "weldaVo.WorkSiteCompareMergeDocuments2";
    public const string S_WELDAVO_ABOUT_BOX = "weldaVo.AboutWorkSiteIntegration";
    public const string S_WELDAVO_GET_ADDINFILE = "weldaVo.GetAddinFile";
    public const string S_WELDAVO_WORKSITE_HELP = "weldaVo.WorkSiteHelp";
    public const string S_WELDAVO_GROUP_MAILMERGE = "weldaVo.GroupWorkSiteMailMerge";
    /// <summary>
    /// The three selection ids all start with weldaVo.WorkSiteSelect, so a prefix test on that
    /// start matches each of them.
    /// </summary>
    public const string S_WELDAVO_SELECT_FILE = "weldaVo.WorkSiteSelectDocument";
    public const string S_WELDAVO_MAILMERGE_SELECT_MAIN_DOCUMENT = "weldaVo.WorkSiteSelectMainDocument";
    public const string S_WELDAVO_MAILMERGE_SELECT_DATASOURCE = "weldaVo.WorkSiteSelectDataSource";
    public const string S_WELDAVO_DETECT_CONFLICT_WITH_DRIVE = "weldaVo.DetectConflictWithDrive";
    /// <summary>
    /// Both ids start with weldaVo.Addin; GetAddinFile does not.
    /// </summary>
    public const string S_WELDAVO_UPDATE_LINKMAP = "weldaVo.AddinUpdateLinkmap";
    public const string S_WELDAVO_UPDATES_INFO = "weldaVo.AddinUpdatesInfo";
  }
}
