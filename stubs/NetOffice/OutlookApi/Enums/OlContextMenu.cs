// Stand-in for the NetOffice Office wrapper: the enum NetOffice.OutlookApi.Enums.OlContextMenu.
namespace NetOffice.OutlookApi.Enums
{
    public enum OlContextMenu
    {
        olItemContextMenu = 0,
        olViewContextMenu = 1,
        olFolderContextMenu = 2,
        olAttachmentContextMenu = 3,
        olStoreContextMenu = 4,
        olShortcutContextMenu = 5
    }
}
