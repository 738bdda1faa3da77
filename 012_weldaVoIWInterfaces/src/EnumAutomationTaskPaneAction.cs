/*
 * Names the actions an automation caller can ask a task pane to perform: per-link commands, bulk
 * commands over all links, and pane navigation such as refresh, open, close and go to content.
 */
namespace weldaVo.IWInterfaces
{
    public enum EnumAutomationTaskPaneAction
    {
        /// <summary>
        /// Unknown is pinned to 0, so a default-initialised value means no action. The other
        /// members are numbered in order, so inserting one shifts every later value; for example,
        /// GoToContent is 21 today.
        /// </summary>
        Unknown = 0,
        ShowOleLinkSourceProperties,
        ShowOleLinkSourceTimeline,
        PreviewShowOleLinkSource,
        InsertLinkFromWork,
        InsertLinkAsIconFromWork,
        InsertLinkFromLocal,
        InsertLinkAsIconFromLocal,
        UpdateOleLink,
        BreakOleLink,
        ChangeOleLinkSource,
        OpenOleLinkSource,
        ViewOleLinkSource,
        ConvertClassicOleLink,
        ImportNativeOleLink,
        UpdateAllOleLinks,
        ConvertAllClassicOleLinks,
        ImportAllNativeOleLinks,
        RefreshOleLinkPane,
        OpenLinksToFilesPane,
        ClosePane,
        GoToContent,
    }
}
