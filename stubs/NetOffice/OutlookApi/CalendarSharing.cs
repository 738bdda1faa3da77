// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.CalendarSharing); Outlook is the host program, state is kept in memory.
using System.Linq;
using NetOffice.OutlookApi.Enums;

namespace NetOffice.OutlookApi
{
    /// <summary>Exports a calendar folder: a mail item holding its items' subjects.</summary>
    public partial class CalendarSharing : NetOffice.COMObject
    {
        private readonly Folder folder;

        internal CalendarSharing(Folder folder)
        {
            this.folder = folder;
        }

        public MailItem ForwardAsICal(OlCalendarMailFormat mailFormat)
        {
            var lines = folder.Items.OfType<_MailItem>().Select(i => i.Subject);
            return new MailItem { Subject = folder.Name, Body = string.Join("\n", lines) };
        }
    }
}
