// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi._Explorer); Outlook is the host program, state is kept in memory.
using NetOffice.OfficeApi;

namespace NetOffice.OutlookApi
{
    public partial class _Explorer : NetOffice.COMObject
    {
        public _Explorer() { }

        public _Explorer(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public MAPIFolder CurrentFolder
        {
            get { return Get<MAPIFolder>("CurrentFolder"); }
            // Only stores the folder; unlike Outlook, no FolderSwitch event is raised.
            set { Set("CurrentFolder", value); }
        }

        public Selection Selection
        {
            get { return GetOrCreate("Selection", () => new Selection()); }
        }

        public AttachmentSelection AttachmentSelection
        {
            get { return GetOrCreate("AttachmentSelection", () => new AttachmentSelection()); }
        }

        public CommandBars CommandBars
        {
            get { return GetOrCreate("CommandBars", () => new CommandBars()); }
        }
    }
}
