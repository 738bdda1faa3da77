// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Folder); Outlook is the host program, state is kept in memory.
namespace NetOffice.OutlookApi
{
    public partial class Folder : MAPIFolder
    {
        public Folder() { }

        public Folder(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public CalendarSharing GetCalendarExporter()
        {
            return new CalendarSharing(this);
        }
    }
}
