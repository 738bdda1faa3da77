// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.CommandBarPopup); Office is the host program, state is kept in memory.
namespace NetOffice.OfficeApi
{
    public partial class CommandBarPopup : CommandBarControl
    {
        public CommandBarPopup()
        {
            Controls = new CommandBarControls();
        }

        public CommandBarPopup(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy)
        {
            Controls = new CommandBarControls();
        }

        public CommandBarControls Controls { get; private set; }
    }
}
