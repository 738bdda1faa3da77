// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.CommandBarControl); Office is the host program, state is kept in memory.
namespace NetOffice.OfficeApi
{
    public partial class CommandBarControl : NetOffice.COMObject
    {
        public CommandBarControl() { }

        public CommandBarControl(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        internal CommandBarControls Owner { get; set; }

        public string Caption { get; set; }

        public string Tag { get; set; }

        public string TooltipText { get; set; }

        public bool Visible { get; set; }

        public bool Enabled { get; set; } = true;

        public bool BeginGroup { get; set; }

        public void Delete(object temporary = null)
        {
            if (Owner != null)
                Owner.Remove(this);
        }
    }
}
