using System.IO;
using System.Linq;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;

namespace OfficeHost
{
    /// <summary>
    /// Outlook's starting state: an explorer on a mail folder holding the messages of a message file or
    /// of every .msg file of a folder, with the first one selected.
    /// </summary>
    public static class OutlookSession
    {
        public static Application Create(string path)
        {
            var application = new Application();
            var folder = new Folder { Name = "Inbox", DefaultItemType = OlItemType.olMailItem };
            var files = Directory.Exists(path) ? Directory.GetFiles(path, "*.msg").OrderBy(f => f).ToArray() : new[] { path };
            foreach (string file in files)
                folder.Items.Add(application.GetNamespace("MAPI").OpenSharedItem(file));
            var explorer = application.ShowExplorer(folder);
            if (folder.Items.Count > 0)
                explorer.Select(folder.Items[1]);
            return application;
        }
    }
}
