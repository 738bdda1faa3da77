// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.CommandBar); Office is the host program, state is kept in memory.
namespace NetOffice.OfficeApi
{
    public partial class CommandBar : NetOffice.COMObject
    {
        private readonly CommandBars owner;

        public CommandBar() { }

        public CommandBar(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        internal CommandBar(CommandBars owner, string name)
        {
            this.owner = owner;
            Name = name;
        }

        public string Name { get; set; }

        public bool Visible { get; set; }

        public CommandBarControls Controls
        {
            get { return GetOrCreate("Controls", () => new CommandBarControls()); }
        }

        public CommandBarControl FindControl(object type = null, object id = null, object tag = null, object visible = null, object recursive = null)
        {
            // Only tag is matched, against captions too; type, id, visible and recursive are
            // ignored, unlike Office.
            return Controls.Find(tag == null ? null : tag.ToString());
        }

        public void Delete()
        {
            if (owner != null)
                owner.Remove(this);
        }
    }
}
