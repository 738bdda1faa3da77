// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Application); Outlook is the host program, state is kept in memory.
using NetOffice.OfficeApi;
using NetOffice.OutlookApi.Enums;

namespace NetOffice.OutlookApi
{
    public delegate void Application_ItemContextMenuDisplayEventHandler(CommandBar CommandBar, Selection Selection);
    public delegate void Application_FolderContextMenuDisplayEventHandler(CommandBar CommandBar, Folder Folder);
    public delegate void Application_AttachmentContextMenuDisplayEventHandler(CommandBar CommandBar, AttachmentSelection Attachments);
    public delegate void Application_ContextMenuCloseEventHandler(OlContextMenu ContextMenu);

    public partial class Application : _Application
    {
        public Application() { }

        public Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public event Application_ItemContextMenuDisplayEventHandler ItemContextMenuDisplayEvent
        {
            add { AddHandler("ItemContextMenuDisplayEvent", value); }
            remove { RemoveHandler("ItemContextMenuDisplayEvent", value); }
        }

        public event Application_FolderContextMenuDisplayEventHandler FolderContextMenuDisplayEvent
        {
            add { AddHandler("FolderContextMenuDisplayEvent", value); }
            remove { RemoveHandler("FolderContextMenuDisplayEvent", value); }
        }

        public event Application_AttachmentContextMenuDisplayEventHandler AttachmentContextMenuDisplayEvent
        {
            add { AddHandler("AttachmentContextMenuDisplayEvent", value); }
            remove { RemoveHandler("AttachmentContextMenuDisplayEvent", value); }
        }

        public event Application_ContextMenuCloseEventHandler ContextMenuCloseEvent
        {
            add { AddHandler("ContextMenuCloseEvent", value); }
            remove { RemoveHandler("ContextMenuCloseEvent", value); }
        }

        /// <summary>What Outlook does when the user right-clicks the selected items: the menu is offered to the add-ins.</summary>
        public CommandBar ShowItemContextMenu()
        {
            // The menu starts with no controls, whereas the one Outlook passes already holds its
            // built-in items.
            var menu = new CommandBar(null, null) { Name = "Context Menu" };
            Raise("ItemContextMenuDisplayEvent", menu, ((Explorer)ActiveExplorer()).Selection);
            return menu;
        }

        public CommandBar ShowFolderContextMenu()
        {
            var menu = new CommandBar(null, null) { Name = "Folder Context Menu" };
            // Outlook passes the right-clicked folder, which need not be the explorer's current
            // folder as here.
            Raise("FolderContextMenuDisplayEvent", menu, (Folder)ActiveExplorer().CurrentFolder);
            return menu;
        }

        public CommandBar ShowAttachmentContextMenu(AttachmentSelection attachments)
        {
            var menu = new CommandBar(null, null) { Name = "Attachment Context Menu" };
            Raise("AttachmentContextMenuDisplayEvent", menu, attachments);
            return menu;
        }

        public void CloseContextMenu(OlContextMenu contextMenu)
        {
            Raise("ContextMenuCloseEvent", contextMenu);
        }
    }
}
